using System;

namespace LanleVan.Framework.DebugConsole
{
	/// <summary>
	/// Attach to a command handler method; read back through CallbackInfo.GetDescription.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	public class CommandDescriptionAttribute : Attribute
	{
		public readonly string Description;

		/// <summary>
		/// Initializes a new instance of the <see cref="CommandDescriptionAttribute"/> class.
		/// </summary>
		/// <param name="description">Description.</param>
		public CommandDescriptionAttribute(string description)
		{
			Description = description;
		}
	}
}
