/*
 * Fills a loading slider over several frames, then loads the scene at levelIndex asynchronously.
 * DontDestroyOnLoad keeps the object through the load, and Update destroys it once loading is
 * done. With is_splash set, the fill starts only after load_levelTime seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class SplashManager : MonoBehaviour {
	
	
	public Slider loadingSlider;
	public float offsetMax = 0.5f;
	public float offsetMin;
	public float load_levelTime = 3f;
	private AsyncOperation loading;
	public bool is_splash = false;
	public int levelIndex = 1;
	
	// Use this for initialization
	void Start () {

		DontDestroyOnLoad (gameObject);

		if (is_splash) {
			Invoke ("load_next", load_levelTime);
		}else{
			load_next();
		}
	
	}

	void Update(){
		
		if (loading != null && loading.isDone) {
			Time.timeScale = 1.0f;
			DestroyImmediate(gameObject);
		}
	}
void load_next(){

		StartCoroutine ("LoadNextLevel");
	}

	IEnumerator LoadNextLevel ()
	{
		float i = 0.0f;
		// It takes 112 steps of 0.009 to pass 1, because 111 steps give only 0.999; each step
		// yields once.
		while (i < 1) {
			i += 0.009f;
			
			loadingSlider.value = i;
			yield return new WaitForSeconds(0.0f);

		}

		loading = Application.LoadLevelAsync (levelIndex);
		Time.timeScale = 1;
			
	}


}
