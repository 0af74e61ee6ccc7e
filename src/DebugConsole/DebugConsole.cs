using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

namespace LanleVan.Framework.DebugConsole
{
	/// <summary>
	/// An in-game console: runs the command handlers a game registers from a typed line and shows
	/// the line, results and errors as coloured messages. It starts hidden.
	/// </summary>
	public class DebugConsole : MonoBehaviour
	{
		private static DebugConsole instance;

		private Dictionary<string, CallbackInfo> _commands = new Dictionary<string, CallbackInfo>();
		private List<ConsoleMessage> _messages = new List<ConsoleMessage>();
		private string _input = string.Empty;

		public static DebugConsole Instance
		{
			get
			{
				if (instance == null)
				{
					GameObject go = new GameObject("DebugConsole");
					instance = go.AddComponent<DebugConsole>();
					instance.enabled = false;
				}

				return instance;
			}
		}

		void Awake()
		{
			RegisterCommand("help", new Action(Help));
		}

		/// <summary>
		/// Returns false, registering nothing, for a handler that is not a valid command.
		/// </summary>
		public bool RegisterCommand(string command, Delegate handler)
		{
			CallbackInfo info = new CallbackInfo(handler);
			if (!info.IsValidCommand)
				return false;
			// CommandLineInfo lowers the typed command, so names are kept lowered too.
			_commands[command.ToLower()] = info;
			return true;
		}

		/// <summary>
		/// Runs a command line; whatever goes wrong is shown as an error message, never thrown.
		/// </summary>
		public void Execute(string line)
		{
			CommandLineInfo cmdLine = new CommandLineInfo(line);
			if (!cmdLine.HasCommand)
				return;
			AddMessage(line, Color.white);

			CallbackInfo info;
			if (!_commands.TryGetValue(cmdLine.Command, out info))
			{
				AddMessage("Unknown command: " + cmdLine.Command, Color.red);
				return;
			}
			try
			{
				object result = info.Invoke(ConvertParameters(info, cmdLine.Parameters));
				if (info.HasReturnValue)
					AddMessage(Convert.ToString(result, CultureInfo.InvariantCulture), Color.green);
			}
			catch (TargetInvocationException e)
			{
				AddMessage(e.InnerException.Message, Color.red);
			}
			catch (BadEnumValueException e)
			{
				AddMessage(e.Message, Color.red);
			}
			catch (Exception)
			{
				AddMessage(("Usage: " + cmdLine.Command + " " + info).Trim(), Color.red);
			}
		}

		[CommandDescription("Lists every command with its usage.")]
		private void Help()
		{
			foreach (KeyValuePair<string, CallbackInfo> command in _commands)
				AddMessage((command.Key + " " + command.Value).Trim() + " - " + command.Value.GetDescription(), Color.green);
		}

		private void AddMessage(string text, Color color)
		{
			_messages.Add(new ConsoleMessage(text, color));
		}

		/// <summary>
		/// Throws when the count or a type does not fit the handler; a params array takes the
		/// parameters left after the fixed ones.
		/// </summary>
		private static object[] ConvertParameters(CallbackInfo info, string[] parameters)
		{
			ParameterInfo[] paramInfo = info.GetParameters();
			int fixedCount = info.HasParameterArray ? paramInfo.Length - 1 : paramInfo.Length;
			if (parameters.Length < fixedCount || (!info.HasParameterArray && parameters.Length > fixedCount))
				throw new ArgumentException("Wrong number of parameters");

			object[] args = new object[paramInfo.Length];
			for (int i = 0; i < fixedCount; ++i)
				args[i] = ConvertParameter(parameters[i], paramInfo[i].ParameterType);
			if (info.HasParameterArray)
			{
				Type elementType = paramInfo[fixedCount].ParameterType.GetElementType();
				Array rest = Array.CreateInstance(elementType, parameters.Length - fixedCount);
				for (int i = 0; i < rest.Length; ++i)
					rest.SetValue(ConvertParameter(parameters[fixedCount + i], elementType), i);
				args[fixedCount] = rest;
			}
			return args;
		}

		private static object ConvertParameter(string value, Type type)
		{
			if (type.IsEnum)
			{
				if (!Enum.IsDefined(type, value))
					throw new BadEnumValueException(type, value);
				return Enum.Parse(type, value);
			}
			return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}

		void OnGUI()
		{
			// The field comes first, so a line typed and entered in one frame shows its result in
			// the messages drawn below it.
			_input = GUILayout.TextField(_input);
			if (Event.current.type == EventType.KeyDown && Event.current.keyCode == KeyCode.Return)
			{
				Execute(_input);
				_input = string.Empty;
			}
			foreach (ConsoleMessage message in _messages)
			{
				GUI.color = message.Color;
				GUILayout.Label(message.Text);
			}
			GUI.color = Color.white;
		}
	}
}
