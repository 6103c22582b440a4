using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Picks a random level among the shipped ones not yet solved ("level_N" = 1 marks it solved);
/// once none is left the marks start over.
/// </summary>
public class ChooseRandomLevel : MonoBehaviour {

	public static ChooseRandomLevel chooseRandomLevel;
	public int totalLevel;

	void Awake(){
		chooseRandomLevel = this;
		while(Resources.Load<TextAsset>("level_" + (totalLevel + 1)) != null){
			totalLevel++;
		}
	}

	public int startChooseRandomLevel(){
		List<int> listLevelTrue = new List<int>();
		for(int i = 1; i <= totalLevel; i++){
			if(PlayerPrefs.GetInt("level_" + i) != 1){
				listLevelTrue.Add(i);
			}
		}
		if(PlayerPrefs.GetInt("countTotalLevelTrue") <= 0 || listLevelTrue.Count == 0){
			listLevelTrue.Clear();
			for(int i = 1; i <= totalLevel; i++){
				PlayerPrefs.SetInt("level_" + i, 0);
				listLevelTrue.Add(i);
			}
			PlayerPrefs.SetInt("countTotalLevelTrue", totalLevel);
		}
		return listLevelTrue[Random.Range(0, listLevelTrue.Count)];
	}
}
