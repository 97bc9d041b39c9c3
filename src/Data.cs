using UnityEngine;

public class Data {

    // Stores a level's result under keys named for its build index.
    public static void SaveData(int levelIndex, bool completed, int stars)
    {
        PlayerPrefs.SetInt("Level" + levelIndex + "Completed", completed ? 1 : 0);
        PlayerPrefs.SetInt("Level" + levelIndex + "Stars", stars);
        PlayerPrefs.Save();
    }

}
