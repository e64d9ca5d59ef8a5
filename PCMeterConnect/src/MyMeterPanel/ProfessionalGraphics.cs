using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace MyMeterPanel
{
	/// <summary>
	/// public enumration values for a graphics type.
	/// </summary>
	public enum GraphicsTypeEnum:int
	{
		/// <summary>
		/// Values are spaced by 10, and 0 marks an unrecognized type.
		/// </summary>
		NotRecorgnize=0,
		ADSlogan=10,
		Inscription=20		
	};
	public enum EnumCmdType:int
	{
		Repeat=0,
		Literal=1,
		EndOfRow=2
	};
}
