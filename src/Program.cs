/*
 * Takes an ontology file path from the first command-line argument or, failing that, an open-file
 * dialog, and runs Analize on it. It then shows one message box: either a line saying the file is
 * not a valid ontology, or one line per class (with its parent and restriction total) and one line
 * per property (its domain classes, an arrow, its range classes).
 */
using System;
using System.Windows.Forms;
using OntoLog.Struct;

namespace OntoLog
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            string strFilename;
            if (args.Length > 0)
                strFilename = args[0];
            else
            {
                OpenFileDialog dlg = new OpenFileDialog();
                // Cancelling the dialog ends the program without showing any message.
                if (dlg.ShowDialog() != DialogResult.OK)
                    return;
                strFilename = dlg.FileName;
            }

            Analize an = new Analize(strFilename);
            string strText = "";
            if (an.DoAnalize() == false)
                strText = strFilename + " is not a valid ontology.";
            else
            {
                OntoClass[] classList = an.getAllOntoClass();
                // The loop is bounded by getOntoClassNr() rather than classList.Length, so only
                // the counted entries are read.
                for (int i = 0; i < an.getOntoClassNr(); i++)
                {
                    strText += "Class " + classList[i].strID;
                    if (classList[i].subClassOf != null)
                        strText += " : " + classList[i].subClassOf.strID;
                    strText += ", restrictions: " + (classList[i].iNrSRestrict + classList[i].iNrMRestrict) + "\n";
                }

                OntoProperty[] propertyList = an.getAllOntoProperty();
                for (int i = 0; i < an.getOntoPropertyNr(); i++)
                {
                    // For the tests' hasChild property this builds the line "Property hasChild (
                    // Person -> Person )".
                    strText += "Property " + propertyList[i].strID + " (";
                    for (int j = 0; j < propertyList[i].iNrDomain; j++)
                        strText += " " + propertyList[i].domainList[j].strID;
                    strText += " ->";
                    for (int j = 0; j < propertyList[i].iNrRange; j++)
                        strText += " " + propertyList[i].rangeList[j].strID;
                    strText += " )\n";
                }
            }
            MessageBox.Show(strText, "OntoLog");
        }
    }
}
