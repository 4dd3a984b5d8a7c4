/*
 * One listed document: the XPS file it was read from and its document reference in that file's
 * fixed document sequence. A list row shows the file's name, without its folder, and the
 * reference's source, as in "first.xps /Documents/1/FixedDocument.fdoc".
 */
using System.IO;
using System.Windows.Documents;

namespace SplitXPSMerge
{
	public class DocumentItem
	{
		public string File;
		public DocumentReference Reference;

		public DocumentItem (string file, DocumentReference r)
		{
			File = file;
			Reference = r;
		}

		public override string ToString ()
		{
			return Path.GetFileName (File) + " " + Reference.Source;
		}
	}
}
