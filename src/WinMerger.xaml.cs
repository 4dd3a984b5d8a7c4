/*
 * The main window: a menu over the source list of DocumentItems that App fills. File > Save
 * writes every listed document, in list order, into one new XPS file; the destination-page items
 * move the selected document one place up or down, and so set its place in the saved file;
 * Help > Register opens EnterWindow.
 */
using System.IO;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Xps.Packaging;
using Microsoft.Win32;

namespace SplitXPSMerge
{
	public partial class WinMerger : Window
	{
		public WinMerger ()
		{
			InitializeComponent ();
		}

		private void SaveClick (object sender, RoutedEventArgs e)
		{
			SaveFileDialog dialog = new SaveFileDialog ();
			dialog.Filter = "XPS Document (*.xps)|*.xps";
			if (dialog.ShowDialog (this) != true)
				return;

			// A reference already belongs to its own sequence, so each gets a copy; the packages
			// that App opened stay open, and the writer reads each document from them.
			FixedDocumentSequence sequence = new FixedDocumentSequence ();
			foreach (DocumentItem item in source.Items) {
				DocumentReference r = new DocumentReference ();
				((IUriContext) r).BaseUri = ((IUriContext) item.Reference).BaseUri;
				r.Source = item.Reference.Source;
				sequence.References.Add (r);
			}

			// The dialog has already asked before overwriting.
			if (File.Exists (dialog.FileName))
				File.Delete (dialog.FileName);
			XpsDocument doc = new XpsDocument (dialog.FileName, FileAccess.ReadWrite);
			XpsDocument.CreateXpsDocumentWriter (doc).Write (sequence);
			doc.Close ();
		}

		private void MoveUpClick (object sender, RoutedEventArgs e)
		{
			MoveSelected (-1);
		}

		private void MoveDownClick (object sender, RoutedEventArgs e)
		{
			MoveSelected (1);
		}

		/// <summary>
		/// Moves the selected item step places in source, keeping it selected; does nothing with
		/// nothing selected or when the item is already at that end of the list.
		/// </summary>
		private void MoveSelected (int step)
		{
			int index = source.SelectedIndex;
			if (index < 0 || index + step < 0 || index + step >= source.Items.Count)
				return;

			object item = source.Items [index];
			source.Items.RemoveAt (index);
			source.Items.Insert (index + step, item);
			source.SelectedIndex = index + step;
		}

		private void RegisterClick (object sender, RoutedEventArgs e)
		{
			EnterWindow window = new EnterWindow ();
			window.Owner = this;
			window.ShowDialog ();
		}
	}
}
