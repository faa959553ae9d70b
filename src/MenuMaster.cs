/*
 * Runs the to-do screen: it lists unfinished tasks from the save file as cells, each with a swipe
 * layer holding Complete and Delete buttons, beside a details page. The screens sit one panel
 * width apart, and Update eases them toward offset. Start wires the buttons and sets refreshTable,
 * so LateUpdate builds the table once. Delete and Complete find the clicked cell, map it through
 * cellTaskIndices into tasks, save the whole list through a new TaskContainer and reload the
 * scene, which rebuilds the table from storage. Other buttons switch scenes by build index.
 */
using UnityEngine;
using System.Collections.Generic;

public class MenuMaster : MonoBehaviour {

	public UIButton clearSaveDataButton;
	public UIButton addTaskButton;
	public UIButton infoButton;
	public UIButton completedListButton;
	public UIButton helpButton;
	public UIButton closeDetailsButton;
	public GameObject cellPrefab;
	public GameObject cellSwipePrefab;
	public UIGrid grid;
	public UIScrollView scroll;
	public List<GameObject> screenContainers;
	public UILabel title;
	public UILabel description;
	public UILabel effort;
	public UILabel reward;
	public UIButton delete;
	public UIButton complete;

	private List<GameObject> cells;
	/// <summary>
	/// Holds the index in tasks for each cell, because completed tasks get no cell. For example,
	/// tasks [open, done, open] give [0, 2].
	/// </summary>
	private List<int> cellTaskIndices;

	private List<Task> tasks = new List<Task>();
	private TaskContainer taskContainer;
	
	UIPanel rootPanel;
	float offset;
	int pageNumber;
	int discloseIndex;

	bool refreshTable;

	// Use this for initialization
	void Start () {		
		//If save file does not exist, we shall go back to Main Menu
		if(!TaskContainer.DoesSaveFileExists()) {
			Application.LoadLevel(0);
			return;
		}
		
		// Only clearSaveDataButton may be left unassigned. Every other button is dereferenced
		// directly.
		if (clearSaveDataButton != null) UIEventListener.Get(clearSaveDataButton.gameObject).onClick += ClearSaveData;
		UIEventListener.Get(addTaskButton.gameObject).onClick += AddTask;
		UIEventListener.Get(infoButton.gameObject).onClick += ShowInfo;
		UIEventListener.Get(completedListButton.gameObject).onClick += ShowCompletedList;
		UIEventListener.Get(closeDetailsButton.gameObject).onClick += CloseDetails;
		UIEventListener.Get(helpButton.gameObject).onClick += ShowHelp;
		UIEventListener.Get(delete.gameObject).onClick += DeleteTask;
		UIEventListener.Get(complete.gameObject).onClick += CompleteTask;

		rootPanel = GameObject.Find("UI Root").GetComponent<UIPanel>();
		offset = 0;
		pageNumber = 0;
		
		for (int i = 0; i < screenContainers.Count; i ++) {
			UIWidget widget = screenContainers[i].GetComponent<UIWidget>();
			widget.SetDimensions((int)rootPanel.width, (int)rootPanel.height);
			// Detaching the horizontal anchors lets offset drive each screen's x position.
			widget.leftAnchor.target = null;
			widget.rightAnchor.target = null;
		}
		
		for (int i = 0; i < screenContainers.Count; i ++) {
			// Screen i starts at i * width, for example 0 and 320.
			float positionX = (offset) + (rootPanel.width * i);
			screenContainers[i].transform.localPosition = new Vector3(positionX, 0, 0);
		}

		refreshTable = true;
	}

	// Update is called once per frame
	void Update () {
		// Start leaves rootPanel unset when it returns to scene 0 for want of a save file.
		if (rootPanel == null) return;
		for (int i = 0; i < screenContainers.Count; i ++) {
			float positionX = (offset) + (rootPanel.width * i);
			// Each frame covers a fifth of the remaining distance, so the screen eases in rather
			// than snapping.
			screenContainers[i].transform.localPosition = Vector3.Lerp(screenContainers[i].transform.localPosition, new Vector3(positionX, 0, 0), 0.2f);
		}
	}

	void LateUpdate() {
		// Runs once, because CreateTable clears the flag.
		if (refreshTable) CreateTable();
	}

	void CreateTable() {
		cells = new List<GameObject>();
		cellTaskIndices = new List<int>();

		taskContainer = TaskContainer.Load();
		tasks.AddRange(taskContainer.tasks);

		// Spacing matches the cell width set below, which is the full panel width.
		grid.cellWidth = scroll.panel.width;

		scroll.ResetPosition();
		grid.Reposition();

		if (tasks != null){
			int taskIndex = -1;
			foreach (Task task in tasks) {
				taskIndex ++;
				// taskIndex counts skipped tasks too, so it stays a valid index into tasks.
				if (!task.taskComplete){
					GameObject cell = NGUITools.AddChild(grid.gameObject, cellPrefab);
					UIWidget widget = cell.GetComponent<UIWidget>();
					widget.width = (int)scroll.panel.width;
					
					foreach (Transform child in cell.transform) {
						if (child.name == "Title") {
							child.GetComponent<UILabel>().text = task.taskTitle;
						} 
						else if (child.name == "Created") {
							string time = "Created: ";
							// Ages are bucketed and rounded up. For example, 44.2 minutes shows
							// "45 minutes ago", a 26-hour age shows "1 day ago", and ages of 30
							// days or more give "Over a month ago".
							if (((System.DateTime.UtcNow - task.timeStampCreated).TotalSeconds) <  60){
								time += "Few seconds ago";
							} 
							else if (((System.DateTime.UtcNow - task.timeStampCreated).TotalMinutes) < 2) {
								time += "1 minute ago";
							} 
							else if (((System.DateTime.UtcNow - task.timeStampCreated).TotalMinutes) < 60) {
								time += Mathf.CeilToInt((float)(System.DateTime.UtcNow - task.timeStampCreated).TotalMinutes) + " minutes ago";
							} 
							else if (((System.DateTime.UtcNow - task.timeStampCreated).TotalHours) < 2) {
								time += "1 hour ago";
							} 
							else if (((System.DateTime.UtcNow - task.timeStampCreated).TotalDays) < 1) {
								time += Mathf.CeilToInt((float)(System.DateTime.UtcNow - task.timeStampCreated).TotalHours) + " hours ago";
							} 
							else if (((System.DateTime.UtcNow - task.timeStampCreated).TotalDays) < 2) {
								time += "1 day ago";
							} 
							else if (((System.DateTime.UtcNow - task.timeStampCreated).TotalDays) < 30) {
								time += Mathf.CeilToInt((float)(System.DateTime.UtcNow - task.timeStampCreated).TotalDays) + " days ago";
							} 
							else {
								time += "Over a month ago";
							}
							child.GetComponent<UILabel>().text = time;
						}
						else if (child.name == "DisclosureIcon"){
							// The handler receives the icon itself, which DiscloseDetails matches
							// against each cell's first UIButton.
							UIEventListener.Get(child.gameObject).onClick += DiscloseDetails;	
						} 
						else if (child.name == "SwipeCell"){
							UIWidget widgetSwipeCell = child.GetComponent<UIWidget>();
							// The swipe layer's anchor offsets span the panel width. Its nested
							// Complete and Delete buttons get the same handlers as the details
							// page's buttons.
							widgetSwipeCell.leftAnchor.absolute = 0;
							widgetSwipeCell.rightAnchor.absolute = (int)scroll.panel.width; 	
							Debug.Log(scroll.panel.width + " " + widgetSwipeCell.width);
							foreach (Transform child2 in child) {
								if (child2.name == "Complete") {
									UIEventListener.Get(child2.gameObject).onClick += CompleteTask;
								}
								else if (child2.name == "Delete") {
									UIEventListener.Get(child2.gameObject).onClick += DeleteTask;
								}
							}
						}
					}
					
					cells.Add(cell);
					cellTaskIndices.Add(taskIndex);
				}
			}
		}

		grid.Reposition();
		scroll.ResetPosition();
		refreshTable = false;
	}

	void ClearSaveData(GameObject go) {
		// Wipes every PlayerPrefs key, including the skip-scene flag, then deletes the save file
		// and returns to scene 0.
		PlayerPrefs.DeleteAll();
		TaskContainer.DeleteSaveFile();
		Debug.Log("Player Prefs and Save File Deleted");
		Application.LoadLevel(0);
	}
	
	void AddTask(GameObject go) {
		// Build index 1 holds the add-task form.
		Application.LoadLevel(1);
	}
	
	void ShowHelp(GameObject go) {
		// LC_SkipScene.Awake redirects only when the pref is 1, so a value of 2 lets scene 0 show.
		// staticPlayerPrefName is set only in that Awake, so that scene must have loaded earlier
		// in the session.
		PlayerPrefs.SetInt(LC_SkipScene.staticPlayerPrefName, 2);
		Application.LoadLevel(0);
	}

	void ShowInfo(GameObject go) {
		Application.LoadLevel(4);
	}

	void ShowCompletedList(GameObject go) {
		// The next build index holds the completed list.
		Application.LoadLevel( Application.loadedLevel + 1);
	}

	void DiscloseDetails(GameObject go) {
		pageNumber ++;
		// Page 1 with width 320 gives offset -320, bringing the details screen into view.
		offset = -rootPanel.width * pageNumber;

		for (int i = 0; i < cells.Count; i++){
			if (cells[i].GetComponentInChildren<UIButton>().gameObject == go){
				discloseIndex = i;
				break;
			}
		}

		title.text = tasks[cellTaskIndices[discloseIndex]].taskTitle;
		description.text = tasks[cellTaskIndices[discloseIndex]].taskDescription;
		effort.text = tasks[cellTaskIndices[discloseIndex]].taskEffort.ToString();
		reward.text = tasks[cellTaskIndices[discloseIndex]].taskReward.ToString();
	}

	void CloseDetails(GameObject go) {
		pageNumber --;
		offset = -rootPanel.width * pageNumber;
	}

	void DeleteTask(GameObject go) {
		// The search checks every UIButton under each cell, so the swipe layer's buttons match
		// their own cell. If go lies under no cell, discloseIndex keeps the value last set by
		// DiscloseDetails or an earlier search.
		for (int i = 0; i < cells.Count; i++){
			bool breakOut = false;
			UIButton[] buttons = cells[i].GetComponentsInChildren<UIButton>();
			foreach (UIButton button in buttons){
				if (button.gameObject == go){
					discloseIndex = i;
					breakOut = true;
					break;
				}
			}
			if (breakOut) break;
		}
		// RemoveAt shifts later tasks down one place, but the reload below rebuilds
		// cellTaskIndices before it is used again.
		tasks.RemoveAt(cellTaskIndices[discloseIndex]);

		TaskContainer tasksToSave = new TaskContainer();
		// Rewrites the save with every remaining task, completed ones included.
		tasksToSave.Save(tasks.ToArray());

		Application.LoadLevel( Application.loadedLevel );
	}

	void CompleteTask(GameObject go) {
		for (int i = 0; i < cells.Count; i++){
			bool breakOut = false;
			UIButton[] buttons = cells[i].GetComponentsInChildren<UIButton>();
			foreach (UIButton button in buttons){
				if (button.gameObject == go){
					discloseIndex = i;
					breakOut = true;
					break;
				}
			}
			if (breakOut) break;
		}
		// Acts on the mapped task, then saves and reloads so the table is rebuilt from storage.
		tasks[cellTaskIndices[discloseIndex]].taskCompleted();

		TaskContainer tasksToSave = new TaskContainer();
		tasksToSave.Save(tasks.ToArray());
		
		Application.LoadLevel( Application.loadedLevel );
	}
}
