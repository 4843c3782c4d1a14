using System.Windows.Forms;

namespace DalvoZo
{
	public class ScrollablePanel : Panel
	{
	}
}
