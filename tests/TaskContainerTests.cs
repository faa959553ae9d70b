/*
 * Tests that tasks saved through TaskContainer load back with their fields, and that loading gives
 * null when no save file exists, pointing the persistent data path at a new temporary directory
 * for each test.
 */
using System.IO;
using UnityEngine;
using Xunit;

// The tests share the engine stand-in's static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class TaskContainerTests {

	public TaskContainerTests() {
		// Each test gets a fresh empty directory, so the null-load test never sees a file saved by
		// the other test.
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
	}

	[Fact]
	public void SavedTasksLoadBackWithTheirFieldsLowestPriorityFirst() {
		Task slow = new Task("Write report", "ten pages", 9, 2);
		Task quick = new Task("Buy milk", "two litres", 2, 8);
		quick.taskCompleted();
		new TaskContainer().Save(new[] { slow, quick });

		Task[] loaded = TaskContainer.Load().tasks;

		// The tasks are saved slow first but expected quick first; the expected priorities are
		// effort divided by reward: 2/8 = 0.25 and 9/2 = 4.5.
		Assert.Equal(new[] { "Buy milk", "Write report" }, new[] { loaded[0].taskTitle, loaded[1].taskTitle });
		Assert.Equal(("two litres", 2, 8, 0.25f, true), (loaded[0].taskDescription, loaded[0].taskEffort, loaded[0].taskReward, loaded[0].taskPriority, loaded[0].taskComplete));
		Assert.Equal((quick.timeStampCreated, quick.timeStampCompleted), (loaded[0].timeStampCreated, loaded[0].timeStampCompleted));
		Assert.Equal((4.5f, false), (loaded[1].taskPriority, loaded[1].taskComplete));
	}

	[Fact]
	public void LoadGivesNullWhereNoFileIsSaved() {
		Assert.Null(TaskContainer.Load());
		Assert.False(TaskContainer.DoesSaveFileExists());
	}
}
