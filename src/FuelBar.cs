/*
 * Runs a level's fuel timer and end screen. Start refills the bar and schedules a fixed drain, and
 * fuel pickups touched by this object's trigger add fuel. Each frame, Update checks for an empty
 * bar (lose) or enough coins (win). Both outcomes pause time and show the end menu with one
 * button, and they share one flag so only the first outcome's sound plays.
 */
using UnityEngine;

public class FuelBar : MonoBehaviour {

    public GameObject fuelBar;//health bar  game object
    public GameObject endMenu;
    public GameObject nextBtn;
    public GameObject retryBtn;
    public UILabel resultText;
    public AudioSource powerUp;
    public AudioSource winSound;
    public AudioSource loseSound;
    int levelIndex;
    /// <summary>
    /// Set false by whichever sound plays first. Update keeps running while paused, so without this
    /// flag the sound would restart every frame.
    /// </summary>
    bool soundIdle = true;

    void Start()
    {
        soundIdle = true;        
        // Static counts and the pause survive a reload, so reset them here.
        Time.timeScale = 1;
        CoinController.coinCount = 0;
        CoinController.keyCount = 0;
        EnergyBar e = fuelBar.GetComponent<EnergyBar>();
        e.valueCurrent = 100;//get full health at start of level
        // The drain is called by name, so renaming reduceFuel stops it. The first tick comes at 2
        // seconds and then every 2, so 100 units run out on the 100th tick at 200 seconds.
        InvokeRepeating("reduceFuel", 2, 2);
        levelIndex = Application.loadedLevel;
    }
    void reduceFuel()
    {
        EnergyBar e = fuelBar.GetComponent<EnergyBar>();
        e.valueCurrent -=1;// reduce fuel.


    }
    void addFuel()
    {//called on triggered by fuel item.
        EnergyBar e = fuelBar.GetComponent<EnergyBar>();
        // Example: 95 plus 10 gives 105, which is clamped back to 100.
        e.valueCurrent += 10;
        if (e.valueCurrent > 100) {//full fuel only
            e.valueCurrent = 100;
        }

    }
    void Update()
    {
        EnergyBar e = fuelBar.GetComponent<EnergyBar>();
        if (e.valueCurrent <= 0) {
            if(soundIdle){
            	loseSound.Play();
            	soundIdle = false;
            }
            Time.timeScale = 0;
            resultText.text = "You lose \n you haven't reached the goal ";
            endMenu.gameObject.SetActive(true);
            nextBtn.gameObject.SetActive(false);
            retryBtn.gameObject.SetActive(true);
        }
        // This is checked after the lose branch, so if both hold in one frame, the win text and
        // buttons are the ones left showing.
        if (CoinController.coinCount >= CoinController.minCoins) {
        	if(soundIdle){
            	winSound.Play();
            	soundIdle = false;
            }
            
            Time.timeScale = 0;
            resultText.text = "You Win \nyou have completed this level";
            endMenu.gameObject.SetActive(true);
            retryBtn.gameObject.SetActive(false);
            nextBtn.gameObject.SetActive(true);
            // Runs again on every frame the win condition holds.
            Data.SaveData(levelIndex, true, 3);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "fuel") {
           powerUp.Play();
            Destroy(other.gameObject);
            addFuel();
        }

    }

}
