using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Picks a random level among the shipped ones, the unsolved first ("level_N" = 1 marks it
/// solved); once countTotalLevelTrue is spent the marks start over.
/// </summary>
public class ChooseRandomLevel : MonoBehaviour {

	public static ChooseRandomLevel chooseRandomLevel;
	public int totalLevel;

	List<int> listLevelDrawn = new List<int>();
	int frameDrawn = -1;

	void Awake(){
		chooseRandomLevel = this;
		while(Resources.Load<TextAsset>("level_" + (totalLevel + 1)) != null){
			totalLevel++;
		}
	}

	public int startChooseRandomLevel(){
		if(PlayerPrefs.GetInt("countTotalLevelTrue") <= 0){
			for(int i = 1; i <= totalLevel; i++){
				PlayerPrefs.SetInt("level_" + i, 0);
			}
			PlayerPrefs.SetInt("countTotalLevelTrue", totalLevel);
		}

		// Levels drawn in the same frame are not drawn again, so a caller that draws several at
		// once, as the daily list does, gets new ones, the solved after the unsolved.
		if(frameDrawn != Time.frameCount || listLevelDrawn.Count == totalLevel){
			frameDrawn = Time.frameCount;
			listLevelDrawn.Clear();
		}
		List<int> listLevel = new List<int>();
		for(int i = 1; i <= totalLevel; i++){
			if(!listLevelDrawn.Contains(i) && PlayerPrefs.GetInt("level_" + i) != 1){
				listLevel.Add(i);
			}
		}
		if(listLevel.Count == 0){
			for(int i = 1; i <= totalLevel; i++){
				if(!listLevelDrawn.Contains(i)){
					listLevel.Add(i);
				}
			}
		}
		int level = listLevel[Random.Range(0, listLevel.Count)];
		listLevelDrawn.Add(level);
		return level;
	}
}
