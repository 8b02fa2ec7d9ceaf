// Stands in for the CAD host program itself: it opens a drawing, loads the plug-in, finds its
// commands and LISP functions by their attributes, and runs what is typed at its command line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Runtime;

namespace HostRunner
{
    /// <summary>
    /// Usage: HostRunner drawing [plug-in assembly]. Then reads lines: a command name runs the
    /// command, (name) calls the LISP function and prints its result, SETVAR name value sets a
    /// system variable; the prompts of a command read the lines that follow.
    /// </summary>
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("Usage: HostRunner drawing [plug-in assembly]");
                return 1;
            }

            Application.DocumentManager.Open(args[0], false);
            string pluginPath = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AcExportLayoutUI.dll");
            Assembly plugin = Assembly.LoadFrom(pluginPath);

            Dictionary<string, MethodInfo> commands = new Dictionary<string, MethodInfo>(StringComparer.OrdinalIgnoreCase);
            Dictionary<string, MethodInfo> lispFunctions = new Dictionary<string, MethodInfo>(StringComparer.OrdinalIgnoreCase);
            foreach (Type type in plugin.GetTypes())
            {
                foreach (MethodInfo method in type.GetMethods())
                {
                    CommandMethodAttribute command = method.GetCustomAttribute<CommandMethodAttribute>();
                    if (command != null)
                        commands[command.GlobalName] = method;
                    LispFunctionAttribute lisp = method.GetCustomAttribute<LispFunctionAttribute>();
                    if (lisp != null)
                        lispFunctions[lisp.GlobalName] = method;
                }
            }

            while (true)
            {
                Console.Write("\nCommand: ");
                string line = Console.ReadLine();
                if (line == null)
                    return 0;
                line = line.Trim();
                if (line.Length == 0)
                    continue;

                try
                {
                    MethodInfo method;
                    if (line.StartsWith("(") && line.EndsWith(")"))
                    {
                        if (lispFunctions.TryGetValue(line.Substring(1, line.Length - 2).Trim(), out method))
                            Console.Write(ToLisp(Invoke(method, new object[] { null })));
                        else
                            Console.Write("; error: no function definition: " + line);
                    }
                    else if (line.StartsWith("SETVAR ", StringComparison.OrdinalIgnoreCase))
                    {
                        string[] words = line.Split(new char[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
                        Application.SetSystemVariable(words[1], words.Length > 2 ? words[2] : "");
                    }
                    else if (commands.TryGetValue(line, out method))
                        Invoke(method, new object[0]);
                    else
                        Console.Write("Unknown command \"" + line + "\".");
                }
                catch (TargetInvocationException ex)
                {
                    Console.Write("\nError: " + ex.InnerException.Message);
                }
                catch (System.Exception ex)
                {
                    Console.Write("\nError: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Calls a command or LISP function, on a new instance of its class when it is not static.
        /// </summary>
        static object Invoke(MethodInfo method, object[] arguments)
        {
            object target = method.IsStatic ? null : Activator.CreateInstance(method.DeclaringType);
            return method.Invoke(target, arguments);
        }

        /// <summary>
        /// Prints a result as LISP does: a string in quotes, nothing as nil.
        /// </summary>
        static string ToLisp(object result)
        {
            if (result == null)
                return "nil";
            if (result is string)
                return "\"" + ((string)result).Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
            return result.ToString();
        }
    }
}
