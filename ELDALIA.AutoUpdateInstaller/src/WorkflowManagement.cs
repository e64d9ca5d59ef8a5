using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Collections;

namespace ELDALIA.AutoUpdateInstaller
{
	/// <summary>
	/// Manages WorkflowManager XML
	/// </summary>	
	[XmlRoot("WorkflowManager")]
	public class WorkflowManager
	{
		/// <summary>
		/// Stays null unless set by the constructor or the property; a null value writes no
		/// WorkFlowStateObject element.
		/// </summary>
		private WorkFlowState wfState;
		private string appPath;

		/// <summary>
		/// WorkflowManager
		/// </summary>
		public WorkflowManager()
		{ }

		/// <summary>
		/// WorkflowManager
		/// </summary>
		/// <param name="appPath"></param>
		public WorkflowManager(string appPath)
		{
			this.appPath = appPath;
		}


		/// <summary>
		/// WorkflowManager
		/// </summary>
		/// <param name="appPath"></param>
		/// <param name="wfState"></param>
		public WorkflowManager(string appPath, WorkFlowState wfState)
		{
			this.appPath = appPath;
			this.wfState = wfState;
		}


		/// <summary>
		/// AppPath
		/// </summary>
		[XmlAttribute("AppPath")]		
		public string AppPath
		{
			set
			{
				this.appPath = value;
			}

			get
			{
				return this.appPath;
			}
		}

		/// <summary>
		/// WorkFlowStateObject
		/// </summary>
		[XmlElement("WorkFlowStateObject")]
		public WorkFlowState WorkFlowStateObject
		{
			set
			{
				this.wfState = value;			
			}

			get
			{
				return this.wfState;
			}
		}
	}

	/// <summary>
	/// WorkFlowState
	/// </summary>
	[Serializable]
	public class WorkFlowState
	{
		/// <summary>
		/// Private, so XmlSerializer never sees it; the list reaches the XML only through the
		/// WorkflowLists array property.
		/// </summary>
		private System.Collections.ArrayList arrWorkflowList;
		private string productPCN;
		private string pcID;
		private string confirmationURL;

		/// <summary>
		/// WorkFlowState
		/// </summary>
		public WorkFlowState()
		{
			arrWorkflowList = new ArrayList();			
		}

		/// <summary>
		/// WorkFlowState
		/// </summary>
		/// <param name="productPCN"></param>
		/// <param name="pcID"></param>
		public WorkFlowState(string productPCN, string pcID)
		{
			this.productPCN = productPCN;
			this.pcID = pcID;
			arrWorkflowList = new ArrayList();						
		}

		/// <summary>
		/// Product name
		/// </summary>
		[XmlElement("PrdPcn")]
		public string ProductPCN
		{
			set
			{
				this.productPCN = value;
			}

			get
			{
				return this.productPCN;
			}
		}

		
		/// <summary>
		/// PCID
		/// </summary>
		[XmlElement("PCID")]
		public string PCID
		{
			set
			{
				this.pcID = value;
			}

			get
			{
				return this.pcID;
			}
		}
		/// <summary>
		/// Confirmation URL
		/// </summary>
		[XmlElement("ConfirmationURL")]
		public string ConfirmationURL
		{
			set
			{
				this.confirmationURL = value;
			}

			get
			{
				return this.confirmationURL;
			}
		}

		/// <summary>
		/// WorkflowLists
		/// </summary>
		[XmlElement("WorkflowList")]
		public WorkflowList[] WorkflowLists
		{
			// Returns a new array each call, so adding or replacing slots in it does not change
			// the state; use AddWorkflowList and RemoveWorkflowList. With XmlElement on an array,
			// each item is written as its own WorkflowList element with no wrapper.
			get
			{
				WorkflowList[] arrWfList = 
					new WorkflowList[arrWorkflowList.Count];
				arrWorkflowList.CopyTo(arrWfList);

				return arrWfList;
			}
			set
			{
				// A null array leaves the current list as it is instead of clearing it.
				if (value == null)
					return;

				WorkflowList[] arrWfList = value;
				// Replaces rather than appends, so the list holds exactly the last assigned array.
				arrWorkflowList.Clear();

				foreach(WorkflowList wlist in arrWfList)
					arrWorkflowList.Add(wlist);
			}
		}

		/// <summary>
		/// AddWorkflowList
		/// </summary>
		/// <param name="wf"></param>
		public void AddWorkflowList(WorkflowList wf)
		{
			// There is no check for duplicates or null.
			arrWorkflowList.Add(wf);			
		}

		/// <summary>
		/// RemoveWorkflowList
		/// </summary>
		/// <param name="wf"></param>
		public void RemoveWorkflowList(WorkflowList wf)
		{
			// WorkflowList does not override Equals, so this matches by reference, removes only
			// the first occurrence and does nothing if the item is absent.
			arrWorkflowList.Remove(wf);			
		}
	}

	/// <summary>
	/// WorkflowList
	/// </summary>
	[Serializable]
	public class WorkflowList
	{
		/// <summary>
		/// Written as an attribute of the WorkflowList element, not as a child element.
		/// </summary>
		private string type;
		private string softwarePart;
		private string softwareVersion;
		private string fileName;
		/// <summary>
		/// Kept as text; nothing here checks that it holds a number.
		/// </summary>
		private string fileSize;
		private string updateMode;
		private string filePath;
		private string downloadStatus;
		private string installationStatus;
		/// <summary>
		/// Starts empty rather than null, unlike the other fields, so the DownloadedLocation
		/// element is written even before a download. The nine-argument constructor leaves it at
		/// this value.
		/// </summary>
		private string downloadedLocation=string.Empty;

		/// <summary>
		/// WorkflowList
		/// </summary>
		public WorkflowList()
		{
		} 

		/// <summary>
		/// WorkflowList
		/// </summary>
		/// <param name="type"></param>
		/// <param name="softwarePart"></param>
		/// <param name="softwareVersion"></param>
		/// <param name="fileName"></param>
		/// <param name="fileSize"></param>
		/// <param name="filePath"></param>
		/// <param name="updateMode"></param>
		/// <param name="downloadStatus"></param>
		/// <param name="installationStatus"></param>
		public WorkflowList(string type, string softwarePart, string softwareVersion, string fileName, 
			string fileSize, string filePath, string updateMode, string downloadStatus, 
			string installationStatus)
		{
			// The parameters put filePath before updateMode, the reverse of the field order;
			// callers must follow the parameter order.
			this.type = type;
			this.softwarePart = softwarePart;
			this.softwareVersion = softwareVersion;
			this.fileName = fileName;
			this.fileSize = fileSize;
			this.updateMode = updateMode;
			this.filePath = filePath;
			this.downloadStatus = downloadStatus;
			this.installationStatus = installationStatus;			
		}
		
		/// <summary>
		/// Type
		/// </summary>
		[XmlAttribute("Type")]
		public string Type
		{
			set
			{
				this.type = value;
			}

			get
			{
				return this.type;
			}
		}

		/// <summary>
		/// Software Part
		/// </summary>
		[XmlElement("SoftPrt")]
		public string SoftwarePart
		{
			set
			{
				this.softwarePart = value;
			}

			get
			{
				return this.softwarePart;
			}
		}

	
		/// <summary>
		/// Software Version
		/// </summary>
		[XmlElement("SoftVer")]
		public string SoftwareVersion
		{
			set
			{
				this.softwareVersion = value;
			}

			get
			{
				return this.softwareVersion;
			}
		}


		/// <summary>
		/// File Name
		/// </summary>
		[XmlElement("FileName")]
		public string FileName
		{
			set
			{
				this.fileName = value;
			}

			get
			{
				return this.fileName;
			}
		}

		/// <summary>
		/// File Size
		/// </summary>
		[XmlElement("FileSize")]
		public string FileSize
		{
			set
			{
				this.fileSize = value;
			}

			get
			{
				return this.fileSize;
			}
		}
	
		/// <summary>
		/// Update Mode
		/// </summary>
		[XmlElement("UpdateMode")]
		public string UpdateMode
		{
			set
			{
				this.updateMode = value;
			}

			get
			{
				return this.updateMode;
			}
		}
	

		/// <summary>
		/// File Path
		/// </summary>
		[XmlElement("FilePath")]
		public string FilePath
		{
			set
			{
				this.filePath = value;
			}

			get
			{
				return this.filePath;
			}
		}
	
		/// <summary>
		/// Download status
		/// </summary>
		[XmlElement("DownloadStatus")]
		public string DownloadStatus
		{
			set
			{
				this.downloadStatus = value;
			}

			get
			{
				return this.downloadStatus;
			}
		}

		/// <summary>
		/// Download location
		/// </summary>
		[XmlElement("DownloadedLocation")]
		public string DownloadedLocation
		{
			set
			{
				this.downloadedLocation = value;
			}

			get
			{
				return this.downloadedLocation;
			}
		}

		/// <summary>
		/// Installation status
		/// </summary>
		[XmlElement("InstallationStatus")]
		public string InstallationStatus
		{
			set
			{
				this.installationStatus = value;
			}

			get
			{
				return this.installationStatus;
			}
		}
	}
}
