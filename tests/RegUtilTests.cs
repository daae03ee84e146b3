/*
 * Tests run RegUtil's own entry point in this process, with Console.Out and the working directory
 * swapped for the run and restored afterwards. Each run stores the exit code it set in the shared
 * exitCode field and resets Environment.ExitCode. One test registers ImgEdt.dll from the build
 * folder, checks the keys under HKEY_CLASSES_ROOT, then unregisters it. The other runs in an empty
 * folder and checks the error messages and the exit code.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Florentis;
using Microsoft.Win32;
using Xunit;

public class RegUtilTests
{
    /// <summary>
    /// Holds the Environment.ExitCode of the last Run; the tests read it right after each call.
    /// </summary>
    static int exitCode;

    // Runs RegUtil's own Main in the given folder and returns what it printed.
    static string Run(string folder, params string[] args)
    {
        var output = new StringWriter();
        TextWriter console = Console.Out;
        string current = Directory.GetCurrentDirectory();
        Console.SetOut(output);
        // The assertions expect the printed paths to lie under this folder, so the folder is made
        // the working directory for the run.
        Directory.SetCurrentDirectory(folder);
        try
        {
            // The arguments are wrapped in an object array so Main receives them as one string[]
            // parameter rather than as separate parameters.
            Assembly.LoadFrom(Path.Combine(AppContext.BaseDirectory, "RegUtil.exe")).EntryPoint.Invoke(null, new object[] { args });
        }
        finally
        {
            Console.SetOut(console);
            Directory.SetCurrentDirectory(current);
            // The code is copied and reset in finally, so a nonzero value from one run neither
            // leaks into the next one nor becomes the test host's own exit code.
            exitCode = Environment.ExitCode;
            Environment.ExitCode = 0;
        }
        return output.ToString();
    }

    /// <summary>
    /// OpenSubKey gives null for a missing key, and the asserts use that to show a type is absent.
    /// The key name is built the same way RegistrationServices builds it.
    /// </summary>
    static RegistryKey OpenKey(Type type) => Registry.ClassesRoot.OpenSubKey(Marshal.GenerateProgIdForType(type));

    [Fact]
    public void RegistersAndUnregistersImgEdt()
    {
        // BaseDirectory normally ends in a separator, so it is trimmed to keep "folder/ImgEdt.dll"
        // to a single slash.
        string folder = AppContext.BaseDirectory.TrimEnd('/');
        string registered = Run(folder);
        Assert.Contains("Attempting to register: " + folder + "/ImgEdt.dll", registered);
        Assert.Contains("RegisterAssembly returned true.", registered);
        using (RegistryKey key = OpenKey(typeof(RBFlags)))
        {
            Assert.Equal("Florentis.RBFlags", key.GetValue("Class"));
            // CodeBase is stored as a file URI, so both sides are compared as Uri and not as plain
            // strings.
            Assert.Equal(new Uri(Path.Combine(folder, "ImgEdt.dll")), new Uri((string)key.GetValue("CodeBase")));
        }
        Assert.NotNull(OpenKey(typeof(DynamicCaptureResult)));
        // An interface is neither a value type nor a creatable class, so it gets no key.
        Assert.Null(OpenKey(typeof(ISigObj3)));

        string unregistered = Run(folder, "u");
        Assert.DoesNotContain("Registering.", unregistered);
        Assert.Contains("Unregister successful.", unregistered);
        Assert.Null(OpenKey(typeof(RBFlags)));
    }

    [Fact]
    public void MissingLibraryPrintsErrors()
    {
        string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        Directory.CreateDirectory(folder);

        string registered = Run(folder);
        Assert.Contains("Error: Assembly.LoadFile: ", registered);
        Assert.Contains("RegisterAssembly failed.", registered);
        Assert.Equal(1, exitCode);

        string unregistered = Run(folder, "x", "U", "u");
        Assert.DoesNotContain("Registering.", unregistered);
        // Splitting on the message and subtracting one counts how often it appears: "a E b E c"
        // splits into 3 pieces, which means 2 messages.
        Assert.Equal(2, unregistered.Split(new[] { "Error: Unregister: " }, StringSplitOptions.None).Length - 1);
        Assert.Equal(1, exitCode);
    }
}
