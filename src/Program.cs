/*
 * Either registers or unregisters the assembly for COM from the command line, or runs the Windows
 * Forms UI with a global error dialog. Registration first runs in the current process through
 * RegistrationServices. On 64-bit Windows in a 32-bit process it then also runs the 64-bit
 * RegAsm.exe on the same assembly file. The command-line paths report a failed result through exit
 * code 1 rather than throwing.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace OleManager2013_control
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            // Only the first argument is checked, and the match is exact and case-sensitive; with
            // no arguments FirstOrDefault gives null, which matches no case and starts the UI.
            switch (args.FirstOrDefault())
            {
                case "/install": install(); return;
                case "/uninstall": uninstall(); return;
            }
            // Both this and SetCompatibleTextRenderingDefault must run before any window is
            // created. CatchException sends UI-thread exceptions to ThreadException instead of
            // ending the process.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += Application_ThreadException;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }


        static void uninstall()
        {
            // A false result sets exit code 1, but regasm64 can still throw when the 64-bit
            // runtime folder or RegAsm.exe is not found.
            if (!unregister(throw_on_x86_error: false, throw_on_x64_error: false))
                Environment.ExitCode = 1;
        }


        static void install()
        {
            if (!register(throw_on_x86_error: false, throw_on_x64_error: false))
                Environment.ExitCode = 1;
        }


        /// <summary>
        /// By default either failed step throws. The returned value is the result of the last step
        /// that ran.
        /// </summary>
        internal static bool register(bool throw_on_x86_error = true,
                                            bool throw_on_x64_error = true)
        {
            var regsvc = new System.Runtime.InteropServices.RegistrationServices();
            // The assembly that defines this type is the one registered.
            var asm = typeof(Resonance.M301ManagerApplication).Assembly;

            // SetCodeBase records the assembly's file path, so COM clients can load it from where
            // it lies.
            var success = regsvc.RegisterAssembly(asm,
                System.Runtime.InteropServices.AssemblyRegistrationFlags.SetCodeBase);

            if (!success && throw_on_x86_error)
                throw new InvalidOperationException("При регистрации произошла ошибка");

            // The 64-bit step runs only after the first step succeeds, and only in a 32-bit
            // process on a 64-bit OS.
            if (success && Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess)
            {
                success = regasm64(asm.Location, "/codebase");
                if (!success && throw_on_x64_error)
                    throw new InvalidOperationException("При регистрации произошла ошибка");
            }

            return success;
        }


        internal static bool unregister(bool throw_on_x86_error = true,
                                              bool throw_on_x64_error = true)
        {
            var regsvc = new System.Runtime.InteropServices.RegistrationServices();
            var asm = typeof(Resonance.M301ManagerApplication).Assembly;

            // Mirrors register, passing /unregister to the 64-bit RegAsm instead of /codebase.
            var success = regsvc.UnregisterAssembly(asm);

            if (!success && throw_on_x86_error)
                throw new InvalidOperationException("При разрегистрации произошла ошибка");

            if (success && Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess)
            {
                success = regasm64(asm.Location, "/unregister");
                if (!success && throw_on_x64_error)
                    throw new InvalidOperationException("При разрегистрации произошла ошибка");
            }

            return success;
        }


        static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            // Cancellations are dropped silently. Any other exception is shown with its type name
            // as the caption.
            if (e.Exception is OperationCanceledException) return;
            var ex = e.Exception;
            MessageBox.Show(null, ex.Message, ex.GetType().Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }


        static bool regasm64(params string[] arguments)
        {
            var fw_dir = System.Runtime.InteropServices.RuntimeEnvironment.GetRuntimeDirectory();
            // For example, C:\Windows\Microsoft.NET\Framework\v4.0.30319 splits into five parts;
            // the fourth becomes Framework64, giving the 64-bit folder of the same version.
            var pathParts = fw_dir.Split(new[] { System.IO.Path.DirectorySeparatorChar }, StringSplitOptions.RemoveEmptyEntries);
            // Any other layout throws, including a directory already under Framework64.
            if (pathParts.Length > 2 && pathParts[pathParts.Length - 2].Equals("Framework", StringComparison.InvariantCultureIgnoreCase))
                pathParts[pathParts.Length - 2] = "Framework64";
            else
                throw new InvalidOperationException("Ошибка регистрации 64-хбитного компонента");

            var regasm_path = System.IO.Path.Combine(
                            string.Join(System.IO.Path.DirectorySeparatorChar.ToString(), pathParts),
                            "RegAsm.exe");

            if (!System.IO.File.Exists(regasm_path))
                throw new System.IO.FileNotFoundException("regasm.exe не найден", regasm_path);

            // UseShellExecute must be false for the stream redirection. Output is decoded with
            // code page 866.
            var process = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo()
            {
                FileName = regasm_path,
                Arguments = quoted(arguments),
                WindowStyle = System.Diagnostics.ProcessWindowStyle.Minimized,
                RedirectStandardError = true,
                RedirectStandardOutput = true,
                RedirectStandardInput = true,
                UseShellExecute = false,
                CreateNoWindow = true,
                StandardErrorEncoding = System.Text.Encoding.GetEncoding(866),
                StandardOutputEncoding = System.Text.Encoding.GetEncoding(866),
            });
            process.WaitForExit();

            var success = process.ExitCode == 0;
            // The captured output is only read, and shown, on failure while a debugger is
            // attached.
            if (!success && System.Diagnostics.Debugger.IsAttached)
                MessageBox.Show("cmdline: " + process.StartInfo.FileName + " " + process.StartInfo.Arguments +
                        Environment.NewLine + Environment.NewLine +
                        "stdout: " + process.StandardOutput.ReadToEnd() +
                        Environment.NewLine +
                        "stderr: " + process.StandardError.ReadToEnd()
                        , "Ошибка регистрации");
            return success;
        }


        static string quoted(string[] arguments)
        {
            // Joins the arguments with spaces and quotes any that contain a space, so a path like
            // C:\My Dir\x.dll stays a single argument.
            return string.Join(" ", arguments.Select(quoted).ToArray());
        }


        static string quoted(string s)
        {
            if (s.Contains(' '))
                return string.Format("\"{0}\"", s);
            else
                return s;
        }
    }
}
