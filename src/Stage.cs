using UnityEngine;

/// <summary>
/// Holds only a MainGame reference and has no behaviour.
/// </summary>
public class Stage : MonoBehaviour
{

		public MainGame mainGame;

		public Stage ()
		{
		}
	
		// Use this for initialization
		void Start ()
		{
	
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}
}
