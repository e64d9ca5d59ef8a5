/*
 * Typed list of DLAFile objects over CollectionBase, with an indexer that casts each stored item.
 */
using System.Collections;

namespace ELDALIA.K700.Core.Ftp
{
	public class DLAFileCollection : CollectionBase
	{
		public DLAFile this[int index]
		{
			get  
			{
				return( (DLAFile) List[index] );
			}
			set  
			{
				List[index] = value;
			}
		}

		public void Add(DLAFile file)
		{
			List.Add(file);
		}
	}
}
