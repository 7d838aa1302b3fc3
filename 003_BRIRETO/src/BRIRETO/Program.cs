using System;
using System.Windows.Forms;

namespace BRIRETO
{
	/// <summary>
	/// The program's start.
	/// </summary>
	internal static class Program
	{
		[STAThread]
		private static void Main(string[] args)
		{
		}
	}
}
