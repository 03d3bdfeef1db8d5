/*
 * Shows the Player-tagged object's BunkerHealth as ten Image cells that turn red as the health
 * falls, and starts game over once that object is gone. Start stores the starting health as the
 * 100% mark. Update turns each later reading into a percentage of that mark to choose how many
 * cells to colour.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthController : MonoBehaviour {

	public Image I1,I2,I3,I4,I5,I6,I7,I8,I9,I10;
	public Sprite Empty;
	GameObject Gun;
	float TotalHealth;
	float color;
	void Awake () {

	}
	void Start (){
		// Needs an object tagged Player that carries RWSP_TargetBunker. Its health at Start
		// becomes the full-bar value.
		Gun = GameObject.FindGameObjectWithTag ("Player");
		TotalHealth = Gun.GetComponent<RWSP_TargetBunker>().BunkerHealth;
	}
	public void back(){
		Application.LoadLevel("mainmenu");
	}
	// Update is called once per frame
	void Update () {
		// A destroyed Unity object tests false here, so destroying the player sends control to the
		// else branch.
		if (Gun) {
			// Example: 45 left of a starting 60 gives 75, which falls in the 70 to 80 branch and
			// reddens I10, I9 and I8.
			float HP = Gun.GetComponent<RWSP_TargetBunker>().BunkerHealth / TotalHealth * 100;
			// Cells are only ever set red and never restored. At 96% or more nothing changes, and
			// below 10% all ten are red.
			if(HP>=90 && HP <96){
				
				I10.color=Color.red;
			}else if(HP>=80 && HP <90){
				
				I10.color=Color.red;
				I9.color=Color.red;
			}else if(HP>=70 && HP <80){
				
				I10.color=Color.red;
				I9.color=Color.red;
				I8.color=Color.red;
			}else if(HP>=60 && HP <70){
				
				I10.color=Color.red;
				I9.color=Color.red;
				I8.color=Color.red;
				I7.color=Color.red;
			}else if(HP>=50 && HP <60){
				
				I10.color=Color.red;
				I9.color=Color.red;
				I8.color=Color.red;
				I7.color=Color.red;
				I6.color=Color.red;
			}else if(HP>=40 && HP <50){
				
				I10.color=Color.red;
				I9.color=Color.red;
				I8.color=Color.red;
				I7.color=Color.red;
				I6.color=Color.red;
				I5.color=Color.red;
			}else if(HP>=30 && HP <40){
				
				I10.color=Color.red;
				I9.color=Color.red;
				I8.color=Color.red;
				I7.color=Color.red;
				I6.color=Color.red;
				I5.color=Color.red;
				I4.color=Color.red;
			}else if(HP>=20 && HP <30){
				
				I10.color=Color.red;
				I9.color=Color.red;
				I8.color=Color.red;
				I7.color=Color.red;
				I6.color=Color.red;
				I5.color=Color.red;
				I4.color=Color.red;
				I3.color=Color.red;
			}else if(HP>=10 && HP <20){
				
				I10.color=Color.red;
				I9.color=Color.red;
				I8.color=Color.red;
				I7.color=Color.red;
				I6.color=Color.red;
				I5.color=Color.red;
				I4.color=Color.red;
				I3.color=Color.red;
				I2.color=Color.red;
			}else if(HP <10){
				
				I10.color=Color.red;
				I9.color=Color.red;
				I8.color=Color.red;
				I7.color=Color.red;
				I6.color=Color.red;
				I5.color=Color.red;
				I4.color=Color.red;
				I3.color=Color.red;
				I2.color=Color.red;
				I1.color=Color.red;
			}
		} else {
			// Every cell is reddened on each frame the player is missing, whatever the last
			// percentage was.
			I10.color=Color.red;
			I9.color=Color.red;
			I8.color=Color.red;
			I7.color=Color.red;
			I6.color=Color.red;
			I5.color=Color.red;
			I4.color=Color.red;
			I3.color=Color.red;
			I2.color=Color.red;
			I1.color=Color.red;
			// The player is gone: the game is over, once.
			if (!Pause.Gameover) {
				gameObject.GetComponent<Pause> ().GameOver ();
			}
		}
	}
}
