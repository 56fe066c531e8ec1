/// <summary>
/// A scene that SceneManager switches to: OnActive when it is entered, OnDeactive when it is left.
/// </summary>
public interface IScene
{
	void OnActive();
	void OnDeactive();
}
