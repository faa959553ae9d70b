/*
 * Feeds typed commands to Program.Run and checks the printed screens, the saved tasks and
 * PlayerPrefs. Each test gets a new temporary persistentDataPath, so the task file and
 * PlayerPrefs.txt start empty; helpers seed them before a run or read them after. The swipe test
 * calls LC_Input directly.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Each job driven through the Player with typed commands, as a user does.
public class PlayerTests {

	/// <summary>
	/// xUnit builds the class anew for each test, so every test starts with its own empty folder;
	/// the path is static and stays set after the test.
	/// </summary>
	public PlayerTests() {
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
	}

	// The screens printed: the first one, then one after each command.
	static string[] Play(params string[] commands) {
		StringWriter output = new StringWriter();
		Program.Run(new StringReader(string.Join("\n", commands)), output);
		// Print ends each screen with an empty line, so screen 0 comes before any command and
		// screen N after the Nth; a message such as "nothing to tap" is written before its screen
		// and so opens it.
		return output.ToString().Split("\n\n", StringSplitOptions.RemoveEmptyEntries);
	}

	// Saved tasks, and the help skipped, so that a run starts at the list.
	static void Saved(params Task[] tasks) {
		new TaskContainer().Save(tasks);
		PlayerPrefs.SetInt("SkipHelp", 1);
	}

	/// <summary>
	/// Age moves the creation time back; priority is effort over reward, so Buy milk (2/8 = 0.25)
	/// lists before Write report (9/2 = 4.5).
	/// </summary>
	static Task Made(string title, int effort, int reward, TimeSpan age = default(TimeSpan)) {
		Task task = new Task(title, title + " details", effort, reward);
		task.timeStampCreated -= age;
		return task;
	}

	static Task Done(Task task) {
		task.taskCompleted();
		return task;
	}

	static string[] SavedTitles() {
		return TaskContainer.Load().tasks.Select(task => task.taskTitle + (task.taskComplete ? " done" : "")).ToArray();
	}

	[Fact]
	public void FirstRunHelpSwipesAndSkipsThenLaterRunsSkipIt() {
		// Left to page 2, right to 1, left to 2 and 3, and a left past the last page loads scene
		// 1, so screens[5] is the add form.
		string[] screens = Play("swipe left", "swipe right", "swipe left", "swipe left", "swipe left");
		Assert.Contains("Add each task", screens[0]);
		Assert.Contains("Your list puts first", screens[1]);
		Assert.Contains("Add each task", screens[2]);
		Assert.Contains("Swipe a task left", screens[4]);
		Assert.StartsWith("scene 1", screens[5]);
		Assert.Equal(1, PlayerPrefs.GetInt("SkipHelp"));
		Assert.StartsWith("scene 1", Play()[0]);
		new TaskContainer().Save(new[] { Made("Buy milk", 2, 8) });
		Assert.StartsWith("scene 2", Play()[0]);

		// A fresh folder drops both file and pref, so help shows again and Skip, with no save
		// file, goes to scene 1.
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		Assert.StartsWith("scene 1", Play("tap Skip")[1]);
		Assert.Equal(1, PlayerPrefs.GetInt("SkipHelp"));
	}

	[Fact]
	public void AddTaskSavesItAndGivesAnEmptyFormOrOpensTheList() {
		string[] screens = Play("tap Skip", "type TaskTitle Buy milk", "type TaskDescription two litres", "slide EffortSlider 0.2", "slide RewardSlider 1", "tap AcceptAndAddAnother",
			"type TaskTitle Write report", "slide EffortSlider 0.56", "tap AcceptAndGenerate");
		// Slider values 0.2, 1 and 0.56 read as 3, 10 and 6; AcceptAndAddAnother empties the form,
		// so the second task keeps reward 1.
		Assert.Contains("Effort: 3\nReward: 10", screens[5]);
		Assert.Equal("scene 1\nTaskTitle> \nTaskDescription> \nEffort: 1\nReward: 1", screens[6].Split("\n[")[0]);
		Assert.StartsWith("scene 2", screens[9]);
		Task[] saved = TaskContainer.Load().tasks;
		Assert.Equal(("Buy milk", "two litres", 3, 10), (saved[0].taskTitle, saved[0].taskDescription, saved[0].taskEffort, saved[0].taskReward));
		Assert.Equal(("Write report", 6, 1), (saved[1].taskTitle, saved[1].taskEffort, saved[1].taskReward));
	}

	[Fact]
	public void OpenTaskListShowsRowsLowestPriorityFirstWithDetails() {
		Saved(Made("Write report", 9, 2), Made("Buy milk", 2, 8), Done(Made("Old chore", 1, 1)));
		// The done task is hidden and rows sort by priority, so DisclosureIcon 2 opens Write
		// report; each Created label's own text starts with "Created: ".
		string[] screens = Play("tap DisclosureIcon 2", "tap CloseDetails");
		Assert.Contains("Title: Buy milk\nCreated: Created: Few seconds ago\n[DisclosureIcon]\nTitle: Write report\nCreated: Created: Few seconds ago\n[DisclosureIcon]\n[AddTask]", screens[0]);
		Assert.DoesNotContain("Old chore", screens[0]);
		Assert.Contains("Title: Write report\nDescription: Write report details\nEffort: 9\nReward: 2\n[CloseDetails]", screens[1]);
		Assert.Equal(screens[0], screens[2]);
	}

	[Fact]
	public void CompleteFromTheSwipedRowAndFromDetails() {
		Saved(Made("Buy milk", 2, 8), Made("Write report", 9, 2), Made("Call mum", 5, 5));
		// Complete waits off screen until a row is swiped, so the first tap fails; Cell 2 is Call
		// mum (5/5 = 1), and once it is completed, DisclosureIcon 2 is Write report.
		string[] screens = Play("tap Complete", "swipe left Cell 2", "tap Complete", "tap DisclosureIcon 2", "tap Complete", "tap CompletedList");
		Assert.StartsWith("nothing to tap named Complete here", screens[1]);
		Assert.Contains("[DisclosureIcon]\nTitle: Call mum", screens[1]);
		Assert.Contains("Title: Call mum\nCreated: Created: Few seconds ago\n[DisclosureIcon]\n[Complete]\n[Delete]\nTitle: Write report", screens[2]);
		Assert.DoesNotContain("Call mum", screens[3]);
		Assert.DoesNotContain("Write report", screens[5]);
		Assert.Contains("Title: Buy milk", screens[5]);
		Assert.Contains("Title: Call mum", screens[6]);
		Assert.Contains("Title: Write report", screens[6]);
		Assert.DoesNotContain("Buy milk", screens[6]);
	}

	[Fact]
	public void DeleteFromTheSwipedRowAndFromDetailsKeepsTheOthers() {
		Saved(Made("Buy milk", 2, 8), Done(Made("Old chore", 1, 2)), Made("Call mum", 5, 5), Made("Write report", 9, 2));
		// Cell 2 is Call mum, the done task being hidden; the file keeps the others in order, the
		// done one included.
		Play("swipe left Cell 2", "tap Delete");
		Assert.Equal(new[] { "Buy milk", "Old chore done", "Write report" }, SavedTitles());
		Play("tap DisclosureIcon 2", "tap Delete");
		Assert.Equal(new[] { "Buy milk", "Old chore done" }, SavedTitles());
	}

	[Fact]
	public void CompletedListShowsAgesAndDetailsAndGoesBack() {
		Task done = Done(Made("Old chore", 1, 1));
		done.timeStampCompleted -= TimeSpan.FromDays(3.5);
		Saved(Made("Buy milk", 2, 8), done);
		string[] screens = Play("tap CompletedList", "tap DisclosureIcon", "tap CloseDetails", "tap TodoList");
		Assert.Equal("scene 3\n[ClearSaveData]\nTitle: Old chore\nCreated: Completed: 4 days ago\n[DisclosureIcon]\n[TodoList]", screens[1]);
		Assert.Contains("Title: Old chore\nDescription: Old chore details\nEffort: 1\nReward: 1\n[CloseDetails]", screens[2]);
		Assert.Equal(screens[1], screens[3]);
		Assert.StartsWith("scene 2", screens[4]);
	}

	[Fact]
	public void ClearSaveDataDeletesPrefsAndFileAndShowsTheHelp() {
		Saved(Made("Buy milk", 2, 8));
		Assert.StartsWith("scene 0\nHelp: Add each task", Play("tap ClearSaveData")[1]);
		Assert.False(TaskContainer.DoesSaveFileExists());
		Assert.Equal(0, PlayerPrefs.GetInt("SkipHelp"));
		Assert.StartsWith("scene 0", Play()[0]);
	}

	[Fact]
	public void NavigationBetweenScenes() {
		Saved(Made("Buy milk", 2, 8));
		string[] screens = Play("tap Help", "tap Skip", "tap Info", "tap Back", "tap AddTask");
		Assert.StartsWith("scene 0\nHelp: Add each task", screens[1]);
		Assert.StartsWith("scene 2", screens[2]);
		Assert.StartsWith("scene 4\nInfo: ", screens[3]);
		Assert.StartsWith("scene 2", screens[4]);
		Assert.StartsWith("scene 1", screens[5]);
		Assert.StartsWith("scene 3", Play("tap CompletedList")[1]);
	}

	[Fact]
	public void AgesAreWordedByBucket() {
		double[] minutes = { 0.5, 1.5, 2.5, 90, 5.2 * 60, 36 * 60, 9.5 * 24 * 60, 31 * 24 * 60 };
		// Effort i+1 over reward 100 gives priorities 0.01 to 0.08, so the rows print in the order
		// of the minutes array.
		Saved(minutes.Select((m, i) => Made("Task" + i, i + 1, 100, TimeSpan.FromMinutes(m))).ToArray());
		string[] ages = Play()[0].Split('\n').Where(line => line.StartsWith("Created: ")).ToArray();
		Assert.Equal(new[] { "Few seconds ago", "1 minute ago", "3 minutes ago", "1 hour ago", "6 hours ago", "1 day ago", "10 days ago", "Over a month ago" },
			ages.Select(line => line.Substring("Created: Created: ".Length)));
	}

	static LC_Input.SwipeGesture Swipe(float dx, float dy, int frames) {
		// With no roots no script runs, so each Frame only adds 1/60 s to Time.time between the
		// Began and Ended reads.
		Engine.roots.Clear();
		Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(300, 500) } };
		LC_Input.getSwipe();
		for (int i = 0; i < frames; i++) Engine.Frame();
		Input.touches = new[] { new Touch { phase = TouchPhase.Ended, position = new Vector2(300 + dx, 500 + dy) } };
		return LC_Input.getSwipe();
	}

	[Fact]
	public void SwipeNeedsToBeQuickLongAndMostlySideways() {
		// 29 frames, about 0.48 s, still count and 31, about 0.52 s, do not; 50 px is too short;
		// vertical or even diagonal moves read as Down or Up.
		Assert.Equal(LC_Input.SwipeGesture.Left, Swipe(-200, 30, 1));
		Assert.Equal(LC_Input.SwipeGesture.Right, Swipe(200, -30, 29));
		Assert.Equal(LC_Input.SwipeGesture.None, Swipe(-200, 0, 31));
		Assert.Equal(LC_Input.SwipeGesture.None, Swipe(-50, 0, 1));
		Assert.Equal(LC_Input.SwipeGesture.Down, Swipe(30, -200, 1));
		Assert.Equal(LC_Input.SwipeGesture.Up, Swipe(100, 100, 1));
	}

	[Fact]
	public void ListsWithNoSaveFileGoBackToTheHelp() {
		Play();
		foreach (int list in new[] { 2, 3 }) {
			// With no save file, a list scene is expected to ask for level 0 during its first
			// frame, which Frame loads at its end.
			Engine.Load(list);
			Engine.Frame();
			Assert.Equal(0, Application.loadedLevel);
		}
	}
}
