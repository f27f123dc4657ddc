/*
 * Collects test results grouped by key and draws them with Unity's immediate-mode GUI.
 * AppendResult fills the dictionary, and DrawResults draws nothing until ShowWithCursor sets the
 * visible flag. When drawn, it shows either a pass banner or a failure count with a scrollable
 * rich-text log of failed entries for each key.
 */
using System.Collections.Generic;
using System.Linq;

public class TestResultsWindow
{
	private bool isVisible;

    private UnityEngine.Vector2 scrollPosition;
    /// <summary>
    /// Each key's list keeps results in the order they were appended.
    /// </summary>
    private Dictionary<string, List<æÈPÌă>> results = new Dictionary<string, List<æÈPÌă>>();

    private static class GuiStyles
    {
        public static UnityEngine.GUIStyle PassStyle, FailStyle, LogStyle;
        static GuiStyles()
        {
            PassStyle = new UnityEngine.GUIStyle((UnityEngine.GUIStyle)"label");
            PassStyle.normal.textColor = UnityEngine.Color.green;
			PassStyle.fontSize = 48;
            
            FailStyle = new UnityEngine.GUIStyle((UnityEngine.GUIStyle)"label");
            FailStyle.normal.textColor = UnityEngine.Color.red;
            FailStyle.fontSize = 32;
            
            LogStyle = new UnityEngine.GUIStyle((UnityEngine.GUIStyle)"label");
            LogStyle.wordWrap = false;
            LogStyle.richText = true;            
        }
    }

	public void ShowWithCursor()
	{
		isVisible=true;
		UnityEngine.Screen.showCursor=true;
	}

	public void HideWithCursor()
	{		
		isVisible=false;
		UnityEngine.Screen.showCursor=false;		
	}

    public void AppendResult(string key, æÈPÌă result)
    {
        // The first result for a key creates its list, so later results under the same key are
        // added to it.
        if (!results.ContainsKey(key))
            results.Add(key, new List<æÈPÌă>());

        results[key].Add(result);
    }

	public void DrawResults()
	{
        if(!isVisible)return;
        // An empty dictionary or empty lists counts as all passed, since All returns true on empty
        // input.
        if(results.Values.All(list => list.All(r => r.gpb)))
            UnityEngine.GUILayout.Label("All test succeeded", GuiStyles.PassStyle, UnityEngine.GUILayout.Width(600));
        else
        {
            int count = 0;
            foreach (var item in results)
                count += item.Value.Count(r => !r.gpb);
            UnityEngine.GUILayout.Label(count + " tests failed!", GuiStyles.FailStyle);
            scrollPosition = UnityEngine.GUILayout.BeginScrollView(scrollPosition, UnityEngine.GUILayout.ExpandWidth(true));
            string log = string.Empty;
            foreach (var kv in results)
            {
                // A key with no failures still gets a heading, followed by a blank line.
                log += "<b><size=18>" + kv.Key + "</size></b>\n";
                log += string.Join("\n", kv.Value.Where(r => !r.gpb).Select(r => FormatResult(r)).ToArray()) + "\n";
            }
            UnityEngine.GUILayout.TextArea(log, GuiStyles.LogStyle);
            UnityEngine.GUILayout.EndScrollView();
        }
        if(UnityEngine.GUILayout.Button("Close"))
            UnityEngine.Application.Quit();	
	}

        private static string FormatResult(æÈPÌă result)
        {
            // Each failure becomes two lines: goy and gov joined by a space, then gow.
            return (result.goy + " " + result.gov + "\n" + result.gow);
        }
}
