using UnityEngine;

public class FinishTrigger : MonoBehaviour {
	void OnTriggerEnter(Collider collision){
		if (collision.gameObject.tag == "Player") {
			// Highest scene index; finishing it wraps to scene 0, so the value must match the
			// build's last level index.
			int levelcount = 26; //если будет осуществляться добавление новых уровней - увеличить данный параметр на 1
			int newlevel = Application.loadedLevel+1;
			if (newlevel > levelcount)  newlevel = 0; //При достижении количества уровней будет начинать сначала все
			PlayerPrefs.SetInt("Level", newlevel);
			// MAXLevel only grows, so replaying earlier levels never locks later ones.
			if (PlayerPrefs.GetInt("MAXLevel",0) < newlevel) PlayerPrefs.SetInt("MAXLevel",newlevel);
			Application.LoadLevel(newlevel);
			Menu.gameMode = false;
		}
	}
}
