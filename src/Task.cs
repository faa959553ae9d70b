using System;

/// <summary>
/// One task of the list, saved by TaskContainer through XmlSerializer, which needs the public fields
/// and the parameterless constructor.
/// </summary>
public class Task {

	public string taskTitle;
	public string taskDescription;
	public int taskEffort;
	public int taskReward;
	// Effort per reward, so the lowest sorts the tasks that pay the most for their effort first.
	public float taskPriority;
	public bool taskComplete;
	public DateTime timeStampCreated;
	public DateTime timeStampCompleted;

	public Task() {
	}

	public Task(string title, string description, int effort, int reward) {
		taskTitle = title;
		taskDescription = description;
		taskEffort = effort;
		taskReward = reward;
		taskPriority = (float)effort / reward;
		timeStampCreated = DateTime.UtcNow;
	}

	public void taskCompleted() {
		taskComplete = true;
		timeStampCompleted = DateTime.UtcNow;
	}
}
