using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Hosts the app's scripts on the engine stand-in, as Unity's player does on a phone: builds the
/// five scenes, starts at scene 0, reads one command a line, runs frames until what moves has
/// settled and prints the page in view.
/// </summary>
public static class Program {

	public static void Main() {
		Run(Console.In, Console.Out);
	}

	public static void Run(TextReader input, TextWriter output) {
		Engine.scenes = new Action[] { Help, AddTask, OpenTasks, CompletedTasks, Info };
		Input.touches = new Touch[0];
		Engine.Load(0);
		Settle();
		Print(output);
		string line;
		while ((line = input.ReadLine()) != null) {
			try {
				Do(line, output);
			} catch (FormatException) {
				output.WriteLine("not a number in: " + line);
			}
			Settle();
			Print(output);
		}
	}

	static void Do(string line, TextWriter output) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string verb = words.ElementAtOrDefault(0);
		if (verb == "swipe" && (words.ElementAtOrDefault(1) == "left" || words.ElementAtOrDefault(1) == "right")) {
			Transform target = words.Length > 2 ? Find<Transform>(verb, words[2], words.ElementAtOrDefault(3), output) : null;
			if (words.Length > 2 && target == null) return;
			float step = words[1] == "left" ? -200 : 200;
			Finger(TouchPhase.Began, Screen.width / 2 - step / 2, target, true);
			Finger(TouchPhase.Ended, Screen.width / 2 + step / 2, target, false);
			Input.touches = new Touch[0];
		} else if (verb == "tap" && words.Length > 1) {
			Transform target = Find<Transform>(verb, words[1], words.ElementAtOrDefault(2), output);
			if (target == null) return;
			target.gameObject.SendMessage("OnPress", true);
			target.gameObject.SendMessage("OnPress", false);
			target.gameObject.SendMessage("OnClick");
		} else if (verb == "type" && words.Length > 1) {
			UIInput field = Find<UIInput>(verb, words[1], null, output);
			if (field != null) field.value = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries).ElementAtOrDefault(2) ?? "";
		} else if (verb == "slide" && words.Length > 2) {
			UIProgressBar slider = Find<UIProgressBar>(verb, words[1], null, output);
			if (slider != null) slider.value = float.Parse(words[2], CultureInfo.InvariantCulture);
		} else {
			output.WriteLine("commands: tap NAME [N], type NAME TEXT, slide NAME VALUE, swipe left|right [NAME [N]]");
		}
	}

	// The Nth object of that name in view, the first where nthWord is not given; says so where
	// there is none.
	static T Find<T>(string verb, string name, string nthWord, TextWriter output) where T : Component {
		int nth = nthWord == null ? 1 : int.Parse(nthWord);
		T found = Screenful().Where(t => t.name == name).Select(t => t.GetComponent<T>()).Where(c => c != null).ElementAtOrDefault(nth - 1);
		if (found == null) output.WriteLine("nothing to " + verb + " named " + name + (nth > 1 ? " " + nth : "") + " here");
		return found;
	}

	// One frame of a one-finger touch at that point of the screen's middle line, pressed on target.
	static void Finger(TouchPhase phase, float x, Transform target, bool down) {
		Input.touches = new[] { new Touch { phase = phase, position = new Vector2(x, Screen.height / 2) } };
		if (target != null) target.gameObject.SendMessage("OnPress", down);
		Engine.Frame();
	}

	// Frames until one moves nothing, starts no script and loads no scene; easing toward 0 takes
	// some 500.
	static void Settle() {
		for (int frame = 0; frame < 1000; frame++) {
			Engine.moved = false;
			Engine.Frame();
			if (!Engine.moved) return;
		}
	}

	static bool Near(Transform t) {
		return Math.Abs(t.position.x) < Screen.width / 2f;
	}

	// In view: on the screen, and on a page (a child of a root) that is on the screen too.
	static bool InView(Transform t) {
		Transform page = t;
		while (page.parent != null && page.parent.parent != null) page = page.parent;
		return Near(t) && Near(page);
	}

	static IEnumerable<Transform> Screenful() {
		return Engine.roots.SelectMany(Engine.Tree).Where(InView);
	}

	static void Print(TextWriter output) {
		output.WriteLine("scene " + Application.loadedLevel);
		foreach (Transform t in Screenful()) {
			if (t.GetComponent<UILabel>() != null) output.WriteLine(t.name + ": " + t.GetComponent<UILabel>().text);
			if (t.GetComponent<UIInput>() != null) output.WriteLine(t.name + "> " + t.GetComponent<UIInput>().value);
			if (t.GetComponent<UIButton>() != null) output.WriteLine("[" + t.name + "]");
		}
		output.WriteLine();
	}

	// Scenes, by build index: only the objects that the scripts hold in their fields or look up by
	// name.

	static T Add<T>(string name, Transform parent, float x = 0) where T : Component {
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, 0, 0);
		return go.AddComponent<T>();
	}

	static UILabel Label(string name, Transform parent, string text) {
		UILabel label = Add<UILabel>(name, parent);
		label.text = text;
		return label;
	}

	static Transform Root() {
		UIPanel panel = Add<UIPanel>("UI Root", null);
		panel.width = Screen.width;
		panel.height = Screen.height;
		return panel.transform;
	}

	// Pages sit side by side, one screen width apart.
	static GameObject Page(Transform root, int index) {
		return Add<UIWidget>("Page" + (index + 1), root, Screen.width * index).gameObject;
	}

	static void Help() {
		Transform root = Root();
		LC_SwipeGUIWithinScene pages = root.gameObject.AddComponent<LC_SwipeGUIWithinScene>();
		pages.screenContainers = new List<GameObject>();
		string[] help = { "Add each task with the effort it takes and the reward it brings.", "Your list puts first the tasks that pay most for their effort.", "Swipe a task left to complete or delete it. Swipe left to begin." };
		for (int i = 0; i < help.Length; i++) {
			pages.screenContainers.Add(Page(root, i));
			Label("Help", pages.screenContainers[i].transform, help[i]);
		}
		pages.swipeToNewScene = true;
		pages.newScene = 1;
		LC_SkipScene skip = root.gameObject.AddComponent<LC_SkipScene>();
		skip.PlayerPrefName = "SkipHelp";
		skip.noSaveFileScene = 1;
		skip.saveFileScene = 2;
		skip.button = Add<UIButton>("Skip", root);
	}

	static void AddTask() {
		Transform root = Root();
		AddTaskMaster master = root.gameObject.AddComponent<AddTaskMaster>();
		master.taskTitle = Add<UIInput>("TaskTitle", root);
		master.taskDescription = Add<UIInput>("TaskDescription", root);
		master.taskEffort = Slider("Effort", root);
		master.taskReward = Slider("Reward", root);
		master.acceptGenerateButton = Add<UIButton>("AcceptAndGenerate", root);
		master.acceptAddAnotherButton = Add<UIButton>("AcceptAndAddAnother", root);
	}

	// A label showing 1 to 10, and its slider NAMESlider, at 0.
	static UILabel Slider(string name, Transform root) {
		UILabel label = Label(name, root, "1");
		Add<UIProgressBar>(name + "Slider", root).onChange += label.gameObject.AddComponent<LC_SliderLabel>().SetCurrentValue;
		return label;
	}

	static void OpenTasks() {
		dynamic master = ListScene<MenuMaster>(true);
		Transform list = master.screenContainers[0].transform, details = master.screenContainers[1].transform;
		master.addTaskButton = Add<UIButton>("AddTask", list);
		master.completedListButton = Add<UIButton>("CompletedList", list);
		master.infoButton = Add<UIButton>("Info", list);
		master.helpButton = Add<UIButton>("Help", list);
		master.complete = Add<UIButton>("Complete", details);
		master.delete = Add<UIButton>("Delete", details);
	}

	static void CompletedTasks() {
		dynamic master = ListScene<CompleteListMaster>(false);
		master.todoListButton = Add<UIButton>("TodoList", master.screenContainers[0].transform);
	}

	// MenuMaster's and CompleteListMaster's common fields: a list page with the rows in a scroll
	// view, and a details page.
	static dynamic ListScene<T>(bool swipeCells) where T : Component {
		Transform root = Root();
		dynamic master = root.gameObject.AddComponent<T>();
		master.screenContainers = new List<GameObject> { Page(root, 0), Page(root, 1) };
		Transform list = master.screenContainers[0].transform, details = master.screenContainers[1].transform;
		master.clearSaveDataButton = Add<UIButton>("ClearSaveData", list);
		UIPanel panel = Add<UIPanel>("Scroll View", list);
		panel.width = Screen.width;
		panel.height = Screen.height;
		master.scroll = panel.gameObject.AddComponent<UIScrollView>();
		master.grid = Add<UIGrid>("Grid", panel.transform);
		master.cellPrefab = Cell(swipeCells);
		master.title = Label("Title", details, "");
		master.description = Label("Description", details, "");
		master.effort = Label("Effort", details, "");
		master.reward = Label("Reward", details, "");
		master.closeDetailsButton = Add<UIButton>("CloseDetails", details);
		return master;
	}

	// A row prefab, no part of the scene: its swipe-out buttons wait one screen width to the right.
	static GameObject Cell(bool swipeCells) {
		UIWidget cell = Add<UIWidget>("Cell", null);
		Engine.roots.Remove(cell.transform);
		Label("Title", cell.transform, "");
		Label("Created", cell.transform, "");
		Add<UIButton>("DisclosureIcon", cell.transform);
		if (swipeCells) {
			LC_SwipeContext swipe = Add<LC_SwipeContext>("SwipeCell", cell.transform);
			swipe.main = swipe.gameObject.AddComponent<UIWidget>();
			swipe.context = cell;
			Add<UIButton>("Complete", swipe.transform, Screen.width);
			Add<UIButton>("Delete", swipe.transform, Screen.width);
		}
		return cell.gameObject;
	}

	static void Info() {
		Transform root = Root();
		Label("Info", root, "A to-do list that puts first the tasks with the most reward for their effort.");
		Add<UIButton>("Back", root).gameObject.AddComponent<LC_SimpleChangeScene>().newScene = 2;
	}
}
