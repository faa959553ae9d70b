/*
 * Shows the completed tasks from the save file as a scrolling list of cells, with a details page
 * beside it. The screens in screenContainers sit side by side, one panel width apart. offset
 * selects the visible screen, and Update eases every screen toward it each frame. Start lays out
 * the screens and sets refresh, so LateUpdate builds the table once. cellTaskIndices maps each
 * cell back to its task, which DiscloseDetails uses to fill the detail labels.
 */
using UnityEngine;
using System.Collections.Generic;

public class CompleteListMaster : MonoBehaviour {

	public UIButton clearSaveDataButton;
	public UIButton todoListButton;
	public UIButton closeDetailsButton;
	public GameObject cellPrefab;
	public UIGrid grid;
	public UIScrollView scroll;
	public List<GameObject> screenContainers;
	public UILabel title;
	public UILabel description;
	public UILabel effort;
	public UILabel reward;

	private List<GameObject> cells;
	/// <summary>
	/// cellTaskIndices[i] is the index in tasks of the task shown by cells[i]. It is needed because
	/// unfinished tasks get no cell. For example, tasks [done, open, done] give [0, 2].
	/// </summary>
	private List<int> cellTaskIndices;

	private List<Task> tasks = new List<Task>();
	private TaskContainer taskContainer;
	
	UIPanel rootPanel;
	float offset;
	int pageNumber;
	int discloseIndex;

	bool refresh;

	// Use this for initialization
	void Start () {		
		//If save file does not exist, we shall go back to Main Menu
		if(!TaskContainer.DoesSaveFileExists()) {
			Application.LoadLevel(0);
			return;
		}
		
		if (clearSaveDataButton != null) UIEventListener.Get(clearSaveDataButton.gameObject).onClick += ClearSaveData;
		UIEventListener.Get(todoListButton.gameObject).onClick += ShowTodoList;
		UIEventListener.Get(closeDetailsButton.gameObject).onClick += CloseDetails;

		rootPanel = GameObject.Find("UI Root").GetComponent<UIPanel>();
		offset = 0;
		pageNumber = 0;
		
		for (int i = 0; i < screenContainers.Count; i ++) {
			UIWidget widget = screenContainers[i].GetComponent<UIWidget>();
			widget.SetDimensions((int)rootPanel.width, (int)rootPanel.height);
			// Detaching the left and right anchors lets the code set each screen's horizontal
			// position itself.
			widget.leftAnchor.target = null;
			widget.rightAnchor.target = null;
		}
		
		for (int i = 0; i < screenContainers.Count; i ++) {
			// Screen i sits at offset + i * width. With offset 0 and width 320, the screens are at
			// 0, 320 and 640.
			float positionX = (offset) + (rootPanel.width * i);
			screenContainers[i].transform.localPosition = new Vector3(positionX, 0, 0);
		}

		refresh = true;
	}

	
	// Update is called once per frame
	void Update () {
		// Start leaves rootPanel unset when it returns to scene 0 for want of a save file.
		if (rootPanel == null) return;
		for (int i = 0; i < screenContainers.Count; i ++) {
			float positionX = (offset) + (rootPanel.width * i);
			// A factor of 0.2 moves each screen a fifth of the remaining distance per frame. Going
			// from 0 toward -320 gives -64, then -115.2, and so on.
			screenContainers[i].transform.localPosition = Vector3.Lerp(screenContainers[i].transform.localPosition, new Vector3(positionX, 0, 0), 0.2f);
		}
	}

	void LateUpdate() {
		// refresh is cleared at the end of CreateTable, so the table is built only on the first
		// LateUpdate after Start sets the flag.
		if (refresh) CreateTable();
	}

	void CreateTable() {
		cells = new List<GameObject>();
		cellTaskIndices = new List<int>();

		taskContainer = TaskContainer.Load();
		tasks.AddRange(taskContainer.tasks);

		grid.Reposition();
		scroll.ResetPosition();

		if (tasks != null){
			int taskIndex = -1;
			foreach (Task task in tasks) {
				taskIndex ++;
				// taskIndex counts every task, including skipped ones, so it remains a valid index
				// into tasks.
				if (task.taskComplete){
					GameObject cell = NGUITools.AddChild(grid.gameObject, cellPrefab);
					UIWidget widget = cell.GetComponent<UIWidget>();
					widget.width = (int)scroll.panel.width;
					
					foreach (Transform child in cell.transform) {
						if (child.name == "Title") {
							child.GetComponent<UILabel>().text = task.taskTitle;
						} 
						else if (child.name == "Created") {
							string time = "Completed: ";
							// The age falls into buckets and is rounded up within each one. For
							// example, 150 minutes is 2.5 hours, which gives "3 hours ago", while
							// 90 minutes gives "1 hour ago". Ages of 30 days or more give "Over a
							// month ago".
							if (((System.DateTime.UtcNow - task.timeStampCompleted).TotalSeconds) <  60){
								time += "Few seconds ago";
							} 
							else if (((System.DateTime.UtcNow - task.timeStampCompleted).TotalMinutes) < 2) {
								time += "1 minute ago";
							} 
							else if (((System.DateTime.UtcNow - task.timeStampCompleted).TotalMinutes) < 60) {
								time += Mathf.CeilToInt((float)(System.DateTime.UtcNow - task.timeStampCompleted).TotalMinutes) + " minutes ago";
							} 
							else if (((System.DateTime.UtcNow - task.timeStampCompleted).TotalHours) < 2) {
								time += "1 hour ago";
							} 
							else if (((System.DateTime.UtcNow - task.timeStampCompleted).TotalDays) < 1) {
								time += Mathf.CeilToInt((float)(System.DateTime.UtcNow - task.timeStampCompleted).TotalHours) + " hours ago";
							} 
							else if (((System.DateTime.UtcNow - task.timeStampCompleted).TotalDays) < 2) {
								time += "1 day ago";
							} 
							else if (((System.DateTime.UtcNow - task.timeStampCompleted).TotalDays) < 30) {
								time += Mathf.CeilToInt((float)(System.DateTime.UtcNow - task.timeStampCompleted).TotalDays) + " days ago";
							} 
							else {
								time += "Over a month ago";
							}
							child.GetComponent<UILabel>().text = time;
						}
						else if (child.name == "DisclosureIcon"){
							// The click passes the icon's GameObject, which DiscloseDetails
							// compares with each cell's first UIButton.
							UIEventListener.Get(child.gameObject).onClick += DiscloseDetails;	
						}
					}
					
					cells.Add(cell);
					cellTaskIndices.Add(taskIndex);
				}
			}
		}

		grid.Reposition();
		scroll.ResetPosition();
		refresh = false;
	}

	void ClearSaveData(GameObject go) {
		// DeleteAll removes every PlayerPrefs key, including the skip-scene flag, before the save
		// file is deleted.
		PlayerPrefs.DeleteAll();
		TaskContainer.DeleteSaveFile();
		Debug.Log("Player Prefs and Save File Deleted");
		Application.LoadLevel(0);
	}
	
	void DiscloseDetails(GameObject go) {
		pageNumber ++;
		// With pageNumber 1 and width 320, offset becomes -320, so screen 1 slides to x 0.
		offset = -rootPanel.width * pageNumber;

		for (int i = 0; i < cells.Count; i++){
			// If no cell matches, discloseIndex keeps its previous value.
			if (cells[i].GetComponentInChildren<UIButton>().gameObject == go){
				discloseIndex = i;
				break;
			}
		}

		// The cell index is mapped through cellTaskIndices to reach the task in tasks.
		title.text = tasks[cellTaskIndices[discloseIndex]].taskTitle;
		description.text = tasks[cellTaskIndices[discloseIndex]].taskDescription;
		effort.text = tasks[cellTaskIndices[discloseIndex]].taskEffort.ToString();
		reward.text = tasks[cellTaskIndices[discloseIndex]].taskReward.ToString();
	}

	void ShowTodoList(GameObject go) {
		// Loads the previous build index.
		Application.LoadLevel( Application.loadedLevel - 1);
	}

	void CloseDetails(GameObject go) {
		// Undoes one page of DiscloseDetails, sliding the list back into view.
		pageNumber --;
		offset = -rootPanel.width * pageNumber;
	}
}
