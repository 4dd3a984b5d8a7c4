/*
 * Shows a splash window at startup, then builds the main window and opens each command-line path
 * as a read-only XPS package. Every document reference in a package becomes one DocumentItem in
 * the window's source list, and the save and destination-page menus are enabled. The splash closes
 * after an item is added, after the window is shown when no paths were given, or when opening
 * fails; a failure shows a message box and stops processing.
 */
using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Xps.Packaging;

namespace SplitXPSMerge
{
	public partial class App : Application
	{
		/// <summary>
		/// Held as a field so every exit path of PrepareGetFile can close it.
		/// </summary>
		public Splash _splash;
		WinMerger mainWindow;

		private void AppStartup (object sender, StartupEventArgs args)
		{
			
			_splash = new Splash();
			_splash.Show();
			PrepareGetFile(args);
		}

		private void PrepareGetFile (StartupEventArgs args)
		{
			mainWindow = new WinMerger ();
			
			if (args.Args.Length > 0) {
				foreach (string file in args.Args)
				{
					mainWindow.Show ();

					XpsDocument doc = null;
					try {
						doc = new XpsDocument(file, System.IO.FileAccess.Read);
						FixedDocumentSequence fdSequence = doc.GetFixedDocumentSequence();

						// A package with three documents adds three items, each paired with the
						// same path.
						foreach (DocumentReference r in fdSequence.References) {
							DocumentItem item = new DocumentItem (file, r);

							mainWindow.source.Items.Add (item);
							mainWindow.menuFileSave.IsEnabled = true;
							mainWindow.menuDestPageUp.IsEnabled = true;
							mainWindow.menuDestPageDown.IsEnabled = true;

							_splash.Close();
						}

					} catch (UnauthorizedAccessException ex) {
						_splash.Close();
						System.Windows.MessageBox.Show ("You need administrator privileges.\n\nReported eror: " + ex.Message, "Split XPS Merge", MessageBoxButton.OK, MessageBoxImage.Error);
						return;
					} catch (Exception x) {
						// A package that opened but whose content could not be read is released.
						if (doc != null)
							doc.Close ();
						_splash.Close();
						// LastIndexOf gives -1 when there is no backslash, so the whole path is
						// shown; "C:\docs\a.xps" shows "a.xps".
						System.Windows.MessageBox.Show ("Cannot open the file: " + file.Substring (file.LastIndexOf ('\\') + 1) + ". The file may already in use, or it may be corrupt.\n\nReported error: " + x.Message, "Split XPS Merge", MessageBoxButton.OK, MessageBoxImage.Warning);
						// Returning here leaves the remaining paths unopened.
						return;
					}
				}
			}
			else
			{
				mainWindow.Show ();
				if (mainWindow.Visibility == Visibility.Visible) {
					_splash.Close();
				}
				
			}
		}
	}
}
