/*
 * One dot in a connect-the-dots chain, linked to its neighbours by nextDot and previousDot.
 * Pressing a dot starts a line at it and flags the next dot as ready. While the press is held,
 * FixedUpdate stretches the line to the mouse. Hovering a ready dot whose previous dot is also
 * ready and countable makes the previous dot a match point, which snaps its line to the next dot.
 * Releasing on a match adds one to the shared LineManager count once. Releasing anywhere else
 * erases the line.
 */
using UnityEngine;

public class LineController : MonoBehaviour {

	private Vector3 initPosition;
	private Vector3 endPosition;
	private LineRenderer lineRenderer;
	public bool isClicking;
	public GameObject nextDot;
	public GameObject previousDot;
	public bool isMatchPoint;
	public bool isReadyForMatch;
	private LineManager lineManager;
	public AudioClip numberSound;
	public GameObject glow;
	public bool canCount;
	
	
	void Start () {
		lineRenderer = GetComponent<LineRenderer> ();
		initPosition = transform.position;
		initPosition.z = 0;
		endPosition = nextDot.transform.position;
		endPosition.z = 0;
		lineRenderer.SetPosition (0, initPosition);
		lineRenderer.SetPosition (1, initPosition);
		lineManager = GameObject.FindGameObjectWithTag("LineDottedObject").GetComponent<LineManager> ();
	}
	
	void FixedUpdate () {
		if (isClicking) {
			if (isMatchPoint) {
				isClicking = false;
				lineRenderer.SetPosition (1, endPosition);
				// The next dot's sound plays unless this is the last link. With maxCount 5, it
				// plays while dotCount is 0 to 3.
				if(lineManager.dotCount < lineManager.maxCount - 1){
					AudioSource.PlayClipAtPoint (nextDot.GetComponent<LineController>().numberSound, Camera.main.transform.position);
				}
				glow.SetActive(false);
			}
			else{
				Vector3 newMousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				newMousePosition.z = 0f;
				lineRenderer.SetPosition (1, newMousePosition);
			}
		}
	}
	
	public void OnMouseDown(){
		isClicking = true;
		// This lets the next dot accept a hover match. EraseLine clears the flag again if the drag
		// is released without a match.
		nextDot.GetComponent<LineController> ().isReadyForMatch = true;
		lineRenderer.SetPosition (0, initPosition);
		if (lineManager.dotCount == 0) {
			AudioSource.PlayClipAtPoint (numberSound, Camera.main.transform.position);
		}
		if (isReadyForMatch && canCount) {
			nextDot.GetComponent<LineController>().glow.SetActive(true);
		}
	}
	
	void OnMouseUp(){
		isClicking = false;
		if (!isMatchPoint) {
			EraseLine();
		}
		else if(canCount)
		{
			lineManager.addDotCount();
			// Clearing canCount keeps another release on the same dot from counting it twice.
			canCount = false;
		}
	
	}
	
	void EraseLine(){
		lineRenderer.SetPosition (0, initPosition);
		lineRenderer.SetPosition (1, initPosition);
		nextDot.GetComponent<LineController> ().isReadyForMatch = false;
	}
	
	void OnMouseOver(){
		// The previous dot is only ready after a press on it, and this dot only after a press on
		// the one before. So matches have to follow the chain in order.
		if (previousDot != null && previousDot.GetComponent<LineController>().isReadyForMatch) {
			if (isReadyForMatch && previousDot.GetComponent<LineController>().canCount) {
				previousDot.GetComponent<LineController> ().isMatchPoint = true;
				canCount = true;
			}
		}
	}
}
