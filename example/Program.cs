// Does the engine's part: builds the scene, starts Game, prints the screen and clicks the button typed.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Game game = BuildScene();
        // SendMessage finds Start by reflection on each component of the canvas, so Game's Start
        // runs once here, after BuildScene has set all its fields.
        game.gameObject.SendMessage("Start");
        // The loop runs until Application.isPlaying goes false, as clicking Exit does in the
        // tests, or until input ends.
        while (Application.isPlaying)
        {
            Console.WriteLine("----");
            List<Button> buttons = Show(game.transform);
            string line = Console.ReadLine();
            if (line == null)
                break;
            // Text that is not a number leaves number at 0, so index -1 is asked for;
            // ElementAtOrDefault gives null for it and for any number past the list, so nothing is
            // clicked. Typing 2 clicks the second listed button.
            int.TryParse(line, out int number);
            buttons.ElementAtOrDefault(number - 1)?.onClick.Invoke();
        }
    }

    public static Game BuildScene()
    {
        GameObject canvas = new GameObject("Canvas");
        Game game = canvas.AddComponent<Game>();
        game.canvas = canvas;
        GameObject menu = Child(canvas, "Menu_Panel");
        AddButton(menu, "Start").onClick.AddListener(game.OnStartButtonClick);
        AddButton(menu, "More Apps").onClick.AddListener(game.MoreApp);
        AddButton(menu, "Rate Us").onClick.AddListener(game.RateUs);
        AddButton(menu, "Exit").onClick.AddListener(game.ExitButton);
        game.winPanel = Child(canvas, "Winning_Panel");
        // These nested names form the path Winning_Panel/Content_Panel/Top_Panel/Result_Text that
        // the tests look up.
        Child(Child(Child(game.winPanel, "Content_Panel"), "Top_Panel"), "Result_Text").AddComponent<Text>();
        AddButton(game.winPanel, "Restart").onClick.AddListener(game.OnRestartGame);
        game.winPanel.SetActive(false);
        // The template gets no parent, so it is not under the canvas and Show never prints it.
        game.gamePanelPrefab = new GameObject("Game_Panel");
        GameObject top = Child(game.gamePanelPrefab, "Super_Top_Panel");
        Child(Child(top, "Top_Panel"), "Top_Text").AddComponent<Text>();
        Child(Child(top, "Bottom_Panel"), "Question_Text").AddComponent<Text>();
        Child(game.gamePanelPrefab, "Bottom_panel");
        // With no parent and an empty label, this makes a root object named _Button with an empty
        // Text.
        game.button = AddButton(null, "").gameObject;
        return game;
    }

    public static List<Button> Show(Transform node, List<Button> buttons = null)
    {
        buttons ??= new List<Button>();
        Button button = node.GetComponent<Button>();
        Text text = node.GetComponent<Text>();
        // An inactive node ends the walk for its whole subtree, so hidden panels print nothing.
        if (!node.gameObject.activeSelf)
        {
            return buttons;
        }
        // Buttons are numbered from 1 by their place in the list. Their children are not walked,
        // so a label appears only after its number.
        if (button != null)
        {
            buttons.Add(button);
            Console.WriteLine("[" + buttons.Count + "] " + button.GetComponentInChildren<Text>().text);
            return buttons;
        }
        if (text != null)
        {
            Console.WriteLine(text.text);
        }
        foreach (Transform child in node)
        {
            Show(child, buttons);
        }
        return buttons;
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent?.transform, false);
        return child;
    }

    static Button AddButton(GameObject parent, string label)
    {
        Button button = Child(parent, label + "_Button").AddComponent<Button>();
        Child(button.gameObject, "Text").AddComponent<Text>().text = label;
        return button;
    }
}
