/*
 * Runs each non-empty line of a parameter file in the current directory as a shell command, one
 * after another. Each command must finish before the next line is read. If the file is missing, or
 * any command throws when started, a timestamped entry is appended to an error log beside it and
 * the process exits with code 1. Otherwise it exits with 0 after the last line.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.IO;

namespace TRxConsole
{
	[StandardModule]
	internal sealed class TRxConsole
	{
		[STAThread]
		public static void Main()
		{
			
			// Paths come from the current working directory, not the executable's folder, so the
			// program must be started where the parameter file lives.
			if (!File.Exists(FileSystem.CurDir() + "\\TRx_PAR.par"))
			{
				StreamWriter _ErrFile;
				string ErrMess = "";
				
				// AppendText creates the log if it is absent and adds to it otherwise, so earlier
				// entries are kept.
				_ErrFile = File.AppendText(FileSystem.CurDir() + "\\TRx_ERR.log");
				ErrMess = "";
				ErrMess = Strings.Format(System.DateTime.Now, "MM/dd/yyyy  HH:mm:ss") + " - TRx_Console Error Log";
				_ErrFile.WriteLine(ErrMess);
				ErrMess = "==================================================";
				_ErrFile.WriteLine(ErrMess);
				ErrMess = "Missing Parameter File = TRx_PAR.par";
				_ErrFile.WriteLine(ErrMess);
				ErrMess = "";
				_ErrFile.WriteLine(ErrMess);
				_ErrFile.Close();
				_ErrFile.Dispose();

                Environment.Exit(1);

            }
			else
			{
				StreamReader ParsFile = new StreamReader(FileSystem.CurDir() + "\\TRx_PAR.par");
				while (!ParsFile.EndOfStream)
				{
					string Line = ParsFile.ReadLine();
					// Blank lines are skipped rather than passed to Shell.
					if (!string.IsNullOrEmpty(Line))
					{
						try
						{
							// Setting WindowHeight throws when there is no console window or
							// output is redirected; the setup is only cosmetic, so the command still runs.
							try
							{
								Console.Clear();
								Console.WindowHeight = 3;
								Console.Title = "TRx Console";
								Console.WindowLeft = 0;
								Console.WindowTop = 0;
								Console.ForegroundColor = ConsoleColor.Yellow;
							}
							catch (Exception)
							{
							}
							// Wait is true and the timeout is -1, so this blocks until the command
							// ends, and commands run strictly in file order.
							Interaction.Shell(Line, AppWinStyle.NormalFocus, true, -1);
						}
						catch (Exception ex)
						{
							ProjectData.SetProjectError(ex);
							StreamWriter _ErrFile;
							string ErrMess = "";
							
							// A failure on any line ends the whole run, and the lines after it are
							// never executed.
							_ErrFile = File.AppendText(FileSystem.CurDir() + "\\TRx_ERR.log");
							ErrMess = "";
							ErrMess = Strings.Format(System.DateTime.Now, "MM/dd/yyyy  HH:mm:ss") + " - TRx_Console Error Log";
							_ErrFile.WriteLine(ErrMess);
							ErrMess = "==================================================";
							_ErrFile.WriteLine(ErrMess);
							ErrMess = ex.ToString();
							_ErrFile.WriteLine(ErrMess);
							ErrMess = "";
							_ErrFile.WriteLine(ErrMess);
							_ErrFile.Close();
							_ErrFile.Dispose();

							ParsFile.Close();
							Environment.Exit(1);
							ProjectData.ClearProjectError();
							return;
						}
					}
				}
				ParsFile.Close();
                // The launched commands' own exit codes are not examined, so 0 here only means no
                // Shell call threw.
                Environment.Exit(0);
			}
		}
	}
}
