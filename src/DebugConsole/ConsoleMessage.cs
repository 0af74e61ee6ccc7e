/*
 * Pairs a line of console text with its display color, both fixed at construction.
 */
using UnityEngine;

namespace LanleVan.Framework.DebugConsole
{
	class ConsoleMessage
	{
	    public ConsoleMessage(string txt, Color color)
	    {
	        Text = txt;
            Color = color;
	    }

	    public string Text { get; protected set; }
        public Color Color { get; protected set; }
	}
}
