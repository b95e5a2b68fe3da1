/*
 * Entry point that hands control to StartSnapTap on the shared Keyboard instance.
 */
namespace BrilaLix.Player
{
	using System.Windows.Forms;

	class KeyboardProgram
	{
		/// <summary>
		/// Command-line arguments are not read.
		/// </summary>
		static void Main(string[] args)
		{
			Keyboard.Instance.StartSnapTap();
		}
	}
}
