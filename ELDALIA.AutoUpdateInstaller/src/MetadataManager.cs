using System;
using System.IO;
using System.Xml.Serialization;

namespace ELDALIA.AutoUpdateInstaller
{
	/// <summary>
	/// Loads and saves a manifest class as an XML document.
	/// </summary>
	public static class MetadataManager<T>
	{
		/// <summary>
		/// Load
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public static T Load(string path)
		{
			XmlSerializer serializer = new XmlSerializer(typeof(T));
			using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
			{
				return (T)serializer.Deserialize(stream);
			}
		}

		/// <summary>
		/// Save
		/// </summary>
		/// <param name="obj"></param>
		/// <param name="path"></param>
		public static void Save(T obj, string path)
		{
			XmlSerializer serializer = new XmlSerializer(typeof(T));
			using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
			{
				serializer.Serialize(stream, obj);
			}
		}
	}
}
