/*
 * Runs an install or uninstall step for the add-ins from the command line. The arguments choose
 * the operation, the add-in by its short code and the edition. Install opens a download link in
 * the default browser. Uninstall reads the stored statistics, opens a link carrying them as JSON,
 * then empties the per-add-in counters and resets the start date in the file. Every error,
 * including an unknown add-in code, is swallowed, so the process exits quietly.
 */
using System;
using System.IO;
using System.Diagnostics;

using AddIns.Templates.Statistic;
using MsgSpecialOfferNET.Localization;

namespace MsgSpecialOfferNET
{
    class Program
    {
        static void Main(string[] args)
        {
            try
            {
                // With no arguments, these defaults mean an uninstall report for the suite in the
                // personal edition.
                Operation operation = Operation.uninstall;
                Addin addin = Addin.UlitmateSuite;
                Edition edition = Edition.personal;

                if (args.Length > 0)
                {
                    // A single argument is only an add-in code, and the operation stays uninstall.
                    if (args.Length == 1)
                    {
                        // -addin_name
                        addin = Fabric.GetAddin(args[0]);
                    }

                    // An operation name that fails TryParse sets the operation to the enum's zero
                    // value, not to the uninstall default above.
                    if (args.Length == 2)
                    {
                        // Operation
                        Enum.TryParse(args[0], out operation);
                        addin = Fabric.GetAddin(args[1]);
                    }

                    if (args.Length == 3)
                    {
                        // Operation
                        Enum.TryParse(args[0], out operation);
                        addin = Fabric.GetAddin(args[1]);
                        Enum.TryParse(args[2], out edition);
                    }
                }

                if (operation == Operation.install)
                {
                    #region

                    string urlDownload = string.Format(strings.xlsuiteInstallLinkNew, edition.ToString());

                    // Escapes characters that are not allowed in a URI before the link is handed
                    // to the shell.
                    urlDownload = Uri.EscapeUriString(urlDownload);

                    Process process = new Process();
                    var startInfo = process.StartInfo;

                    try
                    {
                        // UseShellExecute lets the shell open the URL in the default browser; a
                        // failure is only traced.
                        startInfo.UseShellExecute = true;
                        startInfo.FileName = urlDownload;
                        process.Start();
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine(ex.Message);
                    }

                    #endregion
                }

                if (operation == Operation.uninstall)
                {
                    #region

                    Statistic statistic = Statistic.GetFromFileWhenDeinstall(addin);
                    // Includes the add-in records, within the 500-character cap GetJSON applies.
                    string json = statistic.GetJSON(true);


                    // The format receives, in order, the product link, the activation flag in
                    // lower case, the version and the JSON.
                    Process.Start(new ProcessStartInfo(Uri.EscapeUriString(
                        string.Format(strings.UninstallLinkStatistic,
                        strings.xlsuiteLinkProduct,
                        statistic.Activated.ToString().ToLower(),
                        statistic.Version, json))) { UseShellExecute = true });

                    // Unless the file was found missing, the counters are emptied, Start is reset
                    // and the record is saved, so the next report starts from zero.
                    if (statistic.ExistsStatisticFile)
                    {
                        Trace.WriteLine("@@@ Exists Statistic File");
                        statistic.Addins.Clear();
                        statistic.Start = DateTime.Now;
                        statistic.Save();
                    }

                    #endregion
                }
                else if (operation == Operation.uninstall_without_statistic)
                {
                    #region

                    // Same read and reset as the uninstall branch, but the opened link carries no
                    // statistics.
                    Statistic statistic = Statistic.GetFromFileWhenDeinstall(addin);

                    Process.Start(new ProcessStartInfo(Uri.EscapeUriString(
                        string.Format(strings.UninstallLinkWithoutStatistic, strings.xlsuiteLinkProduct))) { UseShellExecute = true });

                    if (statistic.ExistsStatisticFile)
                    {
                        Trace.WriteLine("@@@ Exists Statistic File");
                        statistic.Addins.Clear();
                        statistic.Start = DateTime.Now;
                        statistic.Save();
                    }

                    #endregion
                }

            }
            catch { }
        }
    }
}
