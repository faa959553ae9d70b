/*
 * Collects a new task from the input fields, appends it to the task list loaded from storage,
 * saves the whole list and then loads a scene. Start loads any saved tasks first, so each save
 * writes the old tasks plus the new one. Both buttons follow the same path and differ only in the
 * next scene: the next build index, or the current scene reloaded so another task can be entered.
 */
using UnityEngine;
using System.Collections.Generic;

public class AddTaskMaster : MonoBehaviour {

	public UIInput taskTitle;
	public UIInput taskDescription;
	public UILabel taskEffort;
	public UILabel taskReward;
	public UIButton acceptGenerateButton;
	public UIButton acceptAddAnotherButton;

	private TaskContainer taskContainer;
	private List<Task> tasks;

	// Use this for initialization
	void Start () {
		tasks = new List<Task>();

		UIEventListener.Get(acceptGenerateButton.gameObject).onClick += AcceptAndGenerate;
		UIEventListener.Get(acceptAddAnotherButton.gameObject).onClick += AcceptAndAddAnother;

		taskContainer = TaskContainer.Load();
		if (taskContainer != null) tasks.AddRange(taskContainer.tasks);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void AcceptAndGenerate(GameObject go) {
		if (taskContainer == null) taskContainer = new TaskContainer();
		// int.Parse throws a FormatException when a label's text is not an integer, such as empty
		// text, and then nothing is added or saved.
		tasks.Add(new Task(taskTitle.value.ToString(), taskDescription.value.ToString(), int.Parse(taskEffort.text), int.Parse(taskReward.text)));
		taskContainer.Save(tasks.ToArray());

		Application.LoadLevel( Application.loadedLevel + 1);
	}

	void AcceptAndAddAnother(GameObject go) {
		if (taskContainer == null) taskContainer = new TaskContainer();
		tasks.Add(new Task(taskTitle.value.ToString(), taskDescription.value.ToString(), int.Parse(taskEffort.text), int.Parse(taskReward.text)));
		taskContainer.Save(tasks.ToArray());

		Application.LoadLevel( Application.loadedLevel );
	}
}
