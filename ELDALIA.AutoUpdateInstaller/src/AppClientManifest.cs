using System;
using System.Xml.Serialization;
using System.Collections;

namespace ELDALIA.AutoUpdateInstaller
{
	/// <summary>
	/// Manages AppClientManifest XML: the software installed on this PC, in the layout of
	/// WorkflowManager.xml.
	/// </summary>
	[XmlRoot("AppClientManifest")]
	public class AppClientManifest
	{
		private FileUpdateRequest fileUpdateRequests = new FileUpdateRequest();

		/// <summary>
		/// FileUpdateRequests
		/// </summary>
		[XmlElement("FileUpdateRequests")]
		public FileUpdateRequest FileUpdateRequests
		{
			set
			{
				this.fileUpdateRequests = value;
			}

			get
			{
				return this.fileUpdateRequests;
			}
		}
	}

	/// <summary>
	/// FileUpdateRequest: the product, the PC and the software installed on it
	/// </summary>
	[Serializable]
	public class FileUpdateRequest
	{
		private ArrayList arrSoftwares = new ArrayList();
		private string productPCN;
		private string pcID;

		/// <summary>
		/// Product PCN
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
		/// Softwares
		/// </summary>
		[XmlElement("Software")]
		public Software[] Softwares
		{
			get
			{
				Software[] softwares = new Software[arrSoftwares.Count];
				arrSoftwares.CopyTo(softwares);
				return softwares;
			}
			set
			{
				if (value == null)
					return;

				arrSoftwares.Clear();
				arrSoftwares.AddRange(value);
			}
		}

		/// <summary>
		/// AddSoftwares
		/// </summary>
		/// <param name="software"></param>
		public void AddSoftwares(Software software)
		{
			arrSoftwares.Add(software);
		}
	}

	/// <summary>
	/// Software: one installed package
	/// </summary>
	[Serializable]
	public class Software
	{
		private string type;
		private string softwarePart;
		private string softwareVersion;
		private string lastUpdated;

		/// <summary>
		/// Software
		/// </summary>
		public Software()
		{
		}

		/// <summary>
		/// Software
		/// </summary>
		/// <param name="type"></param>
		/// <param name="softwarePart"></param>
		/// <param name="softwareVersion"></param>
		/// <param name="lastUpdated"></param>
		public Software(string type, string softwarePart, string softwareVersion, string lastUpdated)
		{
			this.type = type;
			this.softwarePart = softwarePart;
			this.softwareVersion = softwareVersion;
			this.lastUpdated = lastUpdated;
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
		/// Last Updated
		/// </summary>
		[XmlElement("LastUpdated")]
		public string LastUpdated
		{
			set
			{
				this.lastUpdated = value;
			}

			get
			{
				return this.lastUpdated;
			}
		}
	}
}
