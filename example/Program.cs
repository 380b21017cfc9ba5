using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the host's part: builds the scene and runs it. Each line typed is a key pressed (its
/// KeyCode name), an object's name (its MButton is clicked, or a hidden panel is opened) or "end"
/// (the running cutscene ends); an empty line only lets time run. Then one second runs and the screen is printed.
/// </summary>
public static class Program
{
    public static void Main()
    {
        var scene = GameScene.Build();
        scene.Run(1);
        Console.WriteLine(Screen(scene));
        string line;
        while (!Host.quit && (line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            GameObject target;
            if (line == "end")
                QuestSystem.inst.PlayerSwitchOn();
            else if (Enum.IsDefined(typeof(KeyCode), line))
                Host.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), line));
            else if (scene.objects.TryGetValue(line, out target))
            {
                if (target.GetComponent<MButton>())
                    target.GetComponent<MButton>().Click();
                else
                    target.SetActive(true);
            }
            else if (line != "")
                Console.WriteLine("Nothing is called " + line);
            scene.Run(1);
            Console.WriteLine(Screen(scene));
        }
        if (!Host.quit)
            Application.Quit();
    }

    static string Screen(GameScene scene)
    {
        var texts = UnityEngine.Object.FindObjectsOfType<Text>().Where(t => t.enabled).Select(t => t.text)
            .Concat(UnityEngine.Object.FindObjectsOfType<MLabel>().Where(l => l.enabled).Select(l => l.text));
        var p = scene.player;
        return string.Format("[{0}] player {1}, level {2}, exp {3}, money {4}, lives {5}, stage {6}, game time {7:F1} s",
            string.Join(" | ", texts), p.gameObject.activeSelf ? "on" : "off", p.Level, p.Expirence, p.Money,
            p.clf.lifes, QuestSystem.inst.progress, Time.time);
    }
}
