/*
 * Saves an array of Task objects as XML to tasks.xml under Unity's persistent data path, and can
 * load, check for or delete that file. Save sorts the array by taskPriority before writing the
 * whole container, and Load returns null when no file exists.
 */
using System;
using System.IO;
using UnityEngine;
using System.Xml.Serialization;

[XmlRoot("TaskCollection")]
public class TaskContainer {
	[XmlArray("Tasks")]
	[XmlArrayItem("Task")]
	public Task[] tasks;

	//Save to user's personal disk
	public void Save(Task[] tasksToSave) {
		tasks = tasksToSave;

		// This sorts the caller's array in place, because tasks refers to the same array, ordering
		// by ascending taskPriority.
		Array.Sort (tasks, (task1, task2) => task1.taskPriority.CompareTo(task2.taskPriority));
		string path = Application.persistentDataPath + "/tasks.xml";
		var serializer = new XmlSerializer (typeof(TaskContainer));

		// FileMode.Create replaces any earlier save file.
		using (var stream = new FileStream (path, FileMode.Create)) {
			serializer.Serialize (stream, this);
		}

		Debug.Log ("Saved to:" + path);
	}

	//Load in task container
	public static TaskContainer Load() {
		var serializer = new XmlSerializer (typeof(TaskContainer));
		string path = Application.persistentDataPath + "/tasks.xml";
		if (System.IO.File.Exists (path)) {
			using (var stream = new FileStream (path, FileMode.Open)) {
				Debug.Log ("Loaded from:" + path);
				return serializer.Deserialize (stream) as TaskContainer;
			}
		} else {
			Debug.Log ("No file found at: " + path);
			return null;
		}
	}

	// Check if a save file exists
	public static bool DoesSaveFileExists() {
		string path = Application.persistentDataPath + "/tasks.xml";
		return System.IO.File.Exists (path);
	}

	// Delete save file
	public static void DeleteSaveFile() {
		string path = Application.persistentDataPath + "/tasks.xml";
		if (System.IO.File.Exists (path)) {
			System.IO.File.Delete (path);
		}
	}
}
