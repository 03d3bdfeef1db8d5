using UnityEngine;

public class Showadsbutton : MonoBehaviour
{
		// Use this for initialization
		void Start ()
		{
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}
		/// <summary>
		/// This is empty, so any button wired to it does nothing.
		/// </summary>
		public void showAdButton ()
		{
		}

}
