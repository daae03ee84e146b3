/*
 * Loads a library from the current working directory and registers or unregisters it for COM
 * through RegistrationServices, depending on the command-line arguments. With no arguments only
 * the register path runs. Each argument equal to "U" (ignoring case) runs the unregister path,
 * which loads the file again. Load and registration errors are caught and printed rather than
 * ending the program, and set the exit code to 1.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Permissions;
using System.Runtime.InteropServices;


namespace RegUtil
{
    class Program
    {
        static void Main(string[] args)
        {
            Console.WriteLine("RegUtil.exe");

            // Get the full path of the assembly.
            string AssemblyPath = Directory.GetCurrentDirectory();
            // The path is built from the working directory, not the executable's folder, so the
            // tool must be started from the folder holding the library.
            AssemblyPath += "/ImgEdt.dll";

            // Get an Assembly object.
            Assembly CurrentAssembly = null;

            // Default is to register.
            if (args.Length < 1)
            {
                Console.WriteLine("Registering.");

                try
                {
                    Console.WriteLine("Attempting to register: " + AssemblyPath);
                    CurrentAssembly = Assembly.LoadFile(AssemblyPath);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Error: Assembly.LoadFile: " + ex.Message);
                }

                // If loading failed, CurrentAssembly stays null, registration is skipped and
                // success stays false, so a load error prints two messages.
                try
                {
                    bool success = false;
                    RegistrationServices regsrv = new RegistrationServices();

                    if (CurrentAssembly != null)
                    {
                        // SetCodeBase records the file's location in the registration so COM
                        // clients can find the library in its folder.
                        success = regsrv.RegisterAssembly(CurrentAssembly, AssemblyRegistrationFlags.SetCodeBase);
                    }

                    if (success)
                        Console.WriteLine("RegisterAssembly returned true.");
                    else
                    {
                        Console.WriteLine("RegisterAssembly failed.");
                        Environment.ExitCode = 1;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Error: RegistrationServices: " + ex.Message);
                    Environment.ExitCode = 1;
                }

            }

            // Any argument stops registration. Arguments other than "U" do nothing, and "U U"
            // unregisters twice.
            foreach (string arg in args)
            {
                if (arg.Equals("U", StringComparison.CurrentCultureIgnoreCase))
                {
                    Console.WriteLine("Unregistering...");

                    try
                    {
                        CurrentAssembly = Assembly.LoadFile(AssemblyPath);

                        RegistrationServices regsrv;

                        regsrv = new RegistrationServices();

                        bool success = regsrv.UnregisterAssembly(CurrentAssembly);

                        if (success)
                            Console.WriteLine("Unregister successful.");
                        else
                        {
                            Console.WriteLine("Unregister DLL failed.");
                            Environment.ExitCode = 1;
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Error: Unregister: " + ex.Message);
                        Environment.ExitCode = 1;
                    }
                }
            }
        }
    }
}
