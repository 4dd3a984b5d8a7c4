/*
 * A splash window that only loads its XAML layout.
 */
using System.Windows;

namespace SplitXPSMerge
{
	public partial class Splash : Window
	{
		public Splash()
		{
			this.InitializeComponent();
		}
	}
}
