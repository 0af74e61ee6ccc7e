/*
 * Holds a named, ordered set of debug labels and values and renders them into one Unity
 * GUIContent; callers fill NamesToValues, then call Refresh to rebuild the text, and the enabled
 * flag can be flipped with ToggleEnabled.
 */
using UnityEngine;
using System.Collections.Specialized;
using System.Collections.Generic;

namespace LanleVan.Framework.Utility
{
  public class DebugInfoGroup
  {
    public DebugInfoGroup(string name, bool initallyEnabled)
    {
      enabled = initallyEnabled;
      this.GroupName = name;
      this.NamesToValues = new OrderedDictionary();
      this.GUIContent = new GUIContent();
    }

    public bool enabled;

    public string GroupName { get; private set; }
    public OrderedDictionary NamesToValues { get; private set; }
    public GUIContent GUIContent { get; private set; }

    public void Refresh()
    {
      List<string> text = new List<string>();
      text.Add(string.Format("<{0}>", GroupName));

      foreach (object key in this.NamesToValues.Keys)
      {
        text.Add(string.Format("{0}: {1}", key, this.NamesToValues[key]));
      }

      // The result is the bracketed group name, then one line per entry in insertion order, for
      // example "<Net>" then "ping: 20".
      this.GUIContent.text = string.Join("\n", text.ToArray());
    }

    public void ToggleEnabled()
    {
      this.enabled = !this.enabled;
    }
  }
}
