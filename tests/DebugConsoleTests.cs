/*
 * Drives DebugConsole through UnityHost: the access button toggles it, typed lines are submitted
 * with Return, and each frame's output is read back as drawn text. The constructor opens the
 * console and registers greet, so every test starts with it visible. Enter returns only what was
 * drawn since its previous call, tracked through the _drawn offset. Index 0 of that result is the
 * echoed input and index 1 the first reply.
 */
using System;
using System.Collections.Generic;
using LanleVan.Framework.DebugConsole;
using UnityEngine;
using Xunit;
using Console = LanleVan.Framework.DebugConsole.DebugConsole;

namespace LanleVan.Framework.Tests
{
    public enum Hue
    {
        Red,
        Blue
    }

    /// <summary>
    /// A delegate with an out parameter; the console is expected to refuse to register it.
    /// </summary>
    public delegate void TryParse(string text, out int value);

    public class DebugConsoleTests : SceneTest
    {
        /// <summary>
        /// How many drawn items earlier Enter calls already returned, so each call yields only new
        /// output.
        /// </summary>
        private int _drawn;

        public DebugConsoleTests()
        {
            Assert.False(Console.Instance.enabled);
            Click();
            Console.Instance.RegisterCommand("greet", new Func<string, int, string>(Greet));
        }

        /// <summary>
        /// Help is expected to show this text after the parameter list.
        /// </summary>
        [CommandDescription("Greets someone.")]
        private static string Greet(string name, int times)
        {
            return name + " x" + times;
        }

        private static void Click()
        {
            DebugAccessUI button = DebugAccessUI.Instance;
            UnityHost.Click(string.Empty);
            UnityHost.Frame(0.02f);
        }

        private List<Drawn> Enter(string line)
        {
            UnityHost.Type(line);
            UnityHost.Press(KeyCode.Return);
            UnityHost.Frame(0.02f);
            List<Drawn> added = UnityHost.Drawn.GetRange(_drawn, UnityHost.Drawn.Count - _drawn);
            _drawn = UnityHost.Drawn.Count;
            return added;
        }

        [Fact]
        public void TypedCommandRunsAndHelpListsIt()
        {
            Assert.Equal(new[]
            {
                new Drawn("greet \"ann lee\" 2", new Vector3(), Color.white),
                new Drawn("ann lee x2", new Vector3(), Color.green)
            }, Enter("greet \"ann lee\" 2"));
            // Help lists each parameter as <Type>name using CLR type names such as String and
            // Int32, then " - " and the description.
            Assert.Contains(new Drawn("greet <String>name <Int32>times - Greets someone.", new Vector3(), Color.green), Enter("help"));
        }

        [Fact]
        public void ArgumentsAreUnquotedUnescapedAndGatheredIntoParams()
        {
            Console.Instance.RegisterCommand("join", new Func<string, string[], string>(string.Join));
            Console.Instance.RegisterCommand("paint", new Func<Hue, Hue>(h => h));

            // Words are join, -, "say \"hi\"" and x: the quoted one keeps its space, loses its
            // outer quotes and turns \" into ". The trailing words fill the params array, so
            // string.Join gives say "hi"-x.
            Assert.Equal("say \"hi\"-x", Enter("join - \"say \\\"hi\\\"\" x")[1].What);
            // Runs of spaces between arguments are skipped and a quoted plain word is unquoted, so
            // the params array is a and b.
            Assert.Equal("a-b", Enter("join -  a  \"b\"")[1].What);
            Assert.Equal("Blue", Enter("paint Blue")[1].What);
        }

        [Fact]
        public void ErrorsShowAsRedMessages()
        {
            Console.Instance.RegisterCommand("paint", new Func<Hue, Hue>(h => h));
            Console.Instance.RegisterCommand("fail", new Action(() => { throw new InvalidOperationException("boom"); }));
            Assert.False(Console.Instance.RegisterCommand("parse", new TryParse((string text, out int value) => value = 0)));

            // An unknown enum name is reported in red together with the acceptable names.
            Assert.Equal(new Drawn("Enum type does not contain an value named \"Green\". \nAcceptable values are: [Red,Blue]", new Vector3(), Color.red), Enter("paint Green")[1]);
            // Too few arguments and an argument that does not parse as an int both give the usage
            // line.
            Assert.Equal("Usage: greet <String>name <Int32>times", Enter("greet ann")[1].What);
            Assert.Equal("Usage: greet <String>name <Int32>times", Enter("greet ann two")[1].What);
            Assert.Equal("boom", Enter("fail")[1].What);
            // Registering parse failed above, so the name is unknown.
            Assert.Equal("Unknown command: parse", Enter("parse 1")[1].What);
        }

        [Fact]
        public void AccessButtonTogglesTheConsole()
        {
            Assert.True(Console.Instance.enabled);
            Click();
            Assert.False(Console.Instance.enabled);
            // A hidden console draws nothing for a typed line, not even the echo.
            Assert.Empty(Enter("help"));
        }
    }
}
