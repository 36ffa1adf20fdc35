/*
 * Starts the desktop application. It hooks up crash logging, sets Windows Forms options and fills
 * the shared AppConfiguration singleton, first with standard paths and then with values from the
 * Machine section of the INI file. It then optionally opens a communication log file and finally
 * runs MainForm. Any INI file, section or key that is missing leaves the value AppConfiguration
 * already held.
 */
using System;
using System.Windows.Forms;
using System.IO;
using QuasaRix.ZaldaDex;

namespace QuasaRix
{
	internal static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.ControlAppDomain)]
		private static void Main()
		{
			AppDomain currentDomain = AppDomain.CurrentDomain;
			currentDomain.UnhandledException += UnhandledException;

			// Exceptions on the UI thread go to Application.ThreadException instead of ending the
			// process through the AppDomain handler above.
			Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
        	Control.CheckForIllegalCrossThreadCalls = true;

			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			
			// Reads MService.Instance before any configuration is loaded, so whatever that access
			// sets up happens first.
			var dummy = MService.Instance;

			AppConfiguration config = AppConfiguration.Instance;
			config.AppWorkingPath = Directory.GetCurrentDirectory();
			// Keeps only the folder of the executable, without a trailing backslash.
			config.ExecutablePath = Tools.File.getFileDirectory(Application.ExecutablePath);
			config.CommonAppDataPath = Application.CommonAppDataPath;
			config.LocalUserAppDataPath = Application.LocalUserAppDataPath;
			config.UserAppDataPath = Application.UserAppDataPath;

			Nini.Config.IConfigSource iniConfig = null;
			try
			{
				// A missing or unreadable INI file makes this throw; the exception is swallowed
				// and iniConfig stays null, so every default is kept.
				iniConfig = new Nini.Config.IniConfigSource(MainForm.IniFileName);
			}
			catch( Exception ) {}
			if( iniConfig != null)
			{
					Nini.Config.IConfig machineSection = iniConfig.Configs["Machine"];
					if( machineSection != null)
					{
						config.COMAddress =	machineSection.Get("PortAddress", config.COMAddress);
						try
						{

                            // One value that fails to parse aborts the remaining reads: keys read
                            // before it are applied, and later ones keep their defaults.
                            config.XAngleRevolution = machineSection.GetDouble("XAngleRevolution", config.XAngleRevolution);
                            config.XMicrostep = machineSection.GetInt("XMicrostep", config.XMicrostep);
                            config.XBeltGraduation = machineSection.GetDouble("XBeltGraduation", config.XBeltGraduation);
                            config.XCogWheel = machineSection.GetInt("XCogWheel", config.XCogWheel);
                            config.XPointSize = machineSection.GetDouble("XPointSize", config.XPointSize);
                            config.YAngleRevolution = machineSection.GetDouble("YAngleRevolution", config.YAngleRevolution);
                            config.YMicrostep = machineSection.GetInt("YMicrostep", config.YMicrostep);
                            config.YBeltGraduation = machineSection.GetDouble("YBeltGraduation", config.YBeltGraduation);
                            config.YCogWheel = machineSection.GetInt("YCogWheel", config.YCogWheel);
                            config.YPointSize = machineSection.GetDouble("YPointSize", config.YPointSize);
                            config.ZBasePoint = machineSection.GetInt("ZBasePoint", config.ZBasePoint);
                            config.ZImpactReversing = machineSection.GetInt("ZImpactReversing", config.ZImpactReversing);
							config.XYManualSpeed = machineSection.GetInt("XYManualSpeed", config.XYManualSpeed);

                            config.CommFileCreate = machineSection.GetBoolean("CommFileCreate", config.CommFileCreate);

                            config.ExternalEditor = machineSection.GetString("ExternalEditor", config.ExternalEditor);

						}
						catch( Exception )
						{

						}
					}
					
			}

			
			try
			{
				if( config.CommFileCreate )
				{
					// A new GUID per run gives each session its own file in the per-user data
					// folder.
					config.CommFileName = config.UserAppDataPath + "\\" + Guid.NewGuid().ToString() + ".fatek";
					config.CommFile = new System.IO.StreamWriter( new StreamWriter(config.CommFileName).BaseStream );
				}
			}
			catch (Exception) {}

			// Reads the register configuration singleton before the main form is created.
			RegistersConf regs = RegistersConf.Instance;
			Application.Run(new MainForm());
		}

		/// <summary>
		/// Writes the exception message and whether the runtime is terminating to the console; it
		/// does not prevent termination.
		/// </summary>
		private static void UnhandledException(object sender, UnhandledExceptionEventArgs args)
		{
			Exception e = (Exception)args.ExceptionObject;
			Console.WriteLine("Unhandled exception: " + e.Message);
			Console.WriteLine("Runtime terminating: {0}", args.IsTerminating);
		}
	}
}
