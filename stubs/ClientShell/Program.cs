// Stand-in for the LightSwitch client shell (the Silverlight host of a LightSwitch 2012 client, which
// doesn't run here): a console that composes and starts the client against the server's URL, lists and
// runs the application's commands, prints the open screen's collections, edits a row's scalar
// properties or adds a row, and runs the screen's Save. Nothing more.
//
//   mono LightSwitchClientShell.exe http://127.0.0.1:8080/
//
// It reads one command a line from standard input:
//   commands                                  the application's commands
//   run ShowAllMeals                          runs one; its screen becomes the open screen
//   show                                      the open screen's collections, one row a line
//   add Meals MealName=Fish MealPrice=9.5     adds a row to a collection and sets its properties
//   set Seatings 3 ChairOneMealReady=true     sets scalar properties of the row with that Id
//   save                                      saves the open screen
//   quit
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Microsoft.LightSwitch;
using Microsoft.LightSwitch.Client;
using Microsoft.LightSwitch.Details.Client;
using Microsoft.LightSwitch.Framework.Client;

namespace LightSwitchClientShell
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string url = args.Length > 0 ? args[0] : "http://127.0.0.1:8080/";
            IClientApplication application;
            try
            {
                application = ClientStart.Start(new Uri(url));
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("error: " + Shell.Message(e));
                return 1;
            }
            Console.WriteLine("LightSwitch client started against " + url + " (help lists the commands)");
            Shell shell = new Shell(application, Console.Out);
            bool interactive = !Console.IsInputRedirected;
            while (true)
            {
                if (interactive)
                    Console.Write("> ");
                string line = Console.ReadLine();
                if (line == null || !shell.Run(line))
                    return 0;
            }
        }
    }

    /// <summary>Runs the shell's line commands against a started client application.</summary>
    public sealed class Shell
    {
        private readonly IClientApplication application;
        private readonly TextWriter output;

        public Shell(IClientApplication application, TextWriter output)
        {
            this.application = application;
            this.output = output;
        }

        /// <summary>Runs one line; false when the line asks to quit.</summary>
        public bool Run(string line)
        {
            List<string> words = Split(line);
            if (words.Count == 0)
                return true;
            try
            {
                switch (words[0].ToLowerInvariant())
                {
                    case "quit":
                    case "exit":
                        return false;
                    case "help":
                        output.WriteLine("commands | run <command> | show | add <collection> Name=value ... | set <collection> <id> Name=value ... | save | quit");
                        break;
                    case "commands":
                        foreach (IApplicationCommand command in application.Details.Commands)
                            output.WriteLine(command.Name);
                        break;
                    case "run":
                        Need(words, 2, "run <command>");
                        IApplicationCommand found = application.Details.Commands.FirstOrDefault(c => string.Equals(c.Name, words[1], StringComparison.OrdinalIgnoreCase));
                        if (found == null)
                            throw new ArgumentException("no command " + words[1] + " (commands lists them)");
                        found.Execute();
                        Show();
                        break;
                    case "show":
                        Show();
                        break;
                    case "add":
                        Need(words, 2, "add <collection> Name=value ...");
                        object added = Collection(words[1]).AddNew();
                        Assign(added, words.Skip(2));
                        output.WriteLine("added: " + Row(added));
                        break;
                    case "set":
                        Need(words, 3, "set <collection> <id> Name=value ...");
                        object row = Collection(words[1]).Cast<object>().FirstOrDefault(r => Convert.ToString(Value(r, "Id"), CultureInfo.InvariantCulture) == words[2]);
                        if (row == null)
                            throw new ArgumentException("no row with Id " + words[2] + " in " + words[1]);
                        Assign(row, words.Skip(3));
                        output.WriteLine("changed: " + Row(row));
                        break;
                    case "save":
                        Screen().Save();
                        output.WriteLine("saved");
                        break;
                    default:
                        throw new ArgumentException("unknown command " + words[0] + " (help lists the commands)");
                }
            }
            catch (Exception e)
            {
                output.WriteLine((words[0] == "save" ? "save failed: " : "error: ") + Message(e));
            }
            return true;
        }

        private void Show()
        {
            IScreenObject screen = Screen();
            output.WriteLine("screen " + screen.Name.Substring(screen.Name.IndexOf(':') + 1));
            foreach (IScreenCollectionProperty collection in screen.Details.Collections)
            {
                output.WriteLine(collection.Name + ": " + collection.Value.Count + " rows");
                foreach (object row in collection.Value)
                    output.WriteLine("  " + Row(row));
            }
        }

        private IScreenObject Screen()
        {
            if (application.ActiveScreen == null)
                throw new InvalidOperationException("no screen is open (run a command first)");
            return application.ActiveScreen;
        }

        private IVisualCollection Collection(string name)
        {
            IScreenCollectionProperty collection = Screen().Details.Collections.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
            if (collection == null)
                throw new ArgumentException("the screen has no collection " + name);
            return collection.Value;
        }

        /// <summary>A row: #Id, then each property; a referenced entity by its first text property (a meal by its name).</summary>
        private static string Row(object entity)
        {
            StringBuilder text = new StringBuilder("#" + Format(Value(entity, "Id")));
            foreach (PropertyInfo property in Properties(entity).Where(p => p.Name != "Id"))
            {
                object value = property.GetValue(entity, null);
                if (value is IEntityObject)
                    value = Properties(value).Where(p => p.PropertyType == typeof(string)).Select(p => p.GetValue(value, null)).FirstOrDefault() ?? Value(value, "Id");
                text.Append(' ').Append(property.Name).Append('=').Append(Format(value));
            }
            return text.ToString();
        }

        /// <summary>The entity's own scalar and reference properties (not RowVersion, not collections).</summary>
        private static IEnumerable<PropertyInfo> Properties(object entity)
        {
            return entity.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                .Where(p => p.GetIndexParameters().Length == 0 && p.PropertyType != typeof(byte[])
                    && (p.PropertyType == typeof(string) || !typeof(IEnumerable).IsAssignableFrom(p.PropertyType)));
        }

        private static object Value(object entity, string name)
        {
            return entity.GetType().GetProperty(name).GetValue(entity, null);
        }

        private static string Format(object value)
        {
            if (value == null)
                return "null";
            string text = value is DateTime ? ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)
                : Convert.ToString(value, CultureInfo.InvariantCulture);
            return text.IndexOf(' ') >= 0 || text.Length == 0 ? "\"" + text + "\"" : text;
        }

        /// <summary>Sets Name=value pairs on the entity's scalar properties ("null" clears a nullable one).</summary>
        private static void Assign(object entity, IEnumerable<string> assignments)
        {
            foreach (string assignment in assignments)
            {
                int equals = assignment.IndexOf('=');
                if (equals <= 0)
                    throw new ArgumentException("expected Name=value, not " + assignment);
                string name = assignment.Substring(0, equals);
                string text = assignment.Substring(equals + 1);
                PropertyInfo property = Properties(entity).FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));
                if (property == null || typeof(IEntityObject).IsAssignableFrom(property.PropertyType))
                    throw new ArgumentException(entity.GetType().Name + " has no scalar property " + name);
                if (!property.CanWrite)
                    throw new ArgumentException(entity.GetType().Name + "." + property.Name + " is read-only");
                Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                bool nullable = !property.PropertyType.IsValueType || type != property.PropertyType;
                object value = nullable && text == "null" ? null : TypeDescriptor.GetConverter(type).ConvertFromInvariantString(text);
                property.SetValue(entity, value, null);
            }
        }

        private static void Need(List<string> words, int count, string usage)
        {
            if (words.Count < count)
                throw new ArgumentException("usage: " + usage);
        }

        /// <summary>The line's words; "double quotes" keep spaces in a word (MealName="Fish pie").</summary>
        private static List<string> Split(string line)
        {
            List<string> words = new List<string>();
            StringBuilder word = null;
            bool quoted = false;
            foreach (char c in line)
            {
                if (c == '"')
                {
                    quoted = !quoted;
                    word = word ?? new StringBuilder();
                }
                else if (char.IsWhiteSpace(c) && !quoted)
                {
                    if (word != null)
                        words.Add(word.ToString());
                    word = null;
                }
                else
                {
                    (word = word ?? new StringBuilder()).Append(c);
                }
            }
            if (word != null)
                words.Add(word.ToString());
            return words;
        }

        public static string Message(Exception e)
        {
            while (e is TargetInvocationException && e.InnerException != null)
                e = e.InnerException;
            return e.Message;
        }
    }
}
