using UnityEngine;

public class TutorialButton : Button {
	public TutorialButton() {
	}
	public override void Init () {
	}
	void Update () {
	}
	public override void OnTouch () {
	}
	public override void OnTouchMove () {
	}
	public override void OnTouchEnd () {
		// While the parent object of Kernel.quit is active, releasing the button is ignored and no
		// tutorial starts.
		if (Kernel.quit.transform.parent.gameObject.activeSelf)
			return;
		Kernel.intro.StartTutorial ();
	}
}
