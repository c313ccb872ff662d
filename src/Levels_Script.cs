/*
 * Sets up the level and owns its countdown. Start picks starting values from the scene index, and
 * in scene 1 from the static levelNo the menu sets. Update lowers the static leveltimer by frame
 * time and sets General.failed once it reaches zero. General reads leveltimer every frame for its
 * slider and for the completion score.
 */
using UnityEngine;
using UnityEngine.UI;

public class Levels_Script : MonoBehaviour
{

    public GameObject TukTuk;
    /// <summary>
    /// Set in MainMenu before scene 1 loads and read only in scene 1; values 1 to 5 pick array slot
    /// levelNo minus 1.
    /// </summary>
    public static int levelNo;
    /// <summary>
    /// Seconds left, static so General can read it. Because it counts with Time.deltaTime, it stops
    /// when time is frozen, and whatever is left at completion becomes the time bonus.
    /// </summary>
    public static float leveltimer;

    public GameObject[] starting_points;
    public GameObject[] end_Points;
    public GameObject[] unneeded_Effects;
    public GameObject[] PreviousEffects;   
    
    

    void Start ()
    {
	    if(Application.loadedLevel == 1)
        {
            // Each case turns on slot levelNo minus 1 of the start and end arrays, puts TukTuk at
            // that start's position and rotation and turns off the matching effect objects, so
            // every array needs an entry at that index.
            switch (levelNo)
            {
                case 1:
                    leveltimer = 20;
                    starting_points[0].SetActive(true);
                    end_Points[0].SetActive(true);

                    TukTuk.transform.position = starting_points[0].transform.position;
                    TukTuk.transform.rotation = starting_points[0].transform.rotation;

                    unneeded_Effects[0].SetActive(false);
                    PreviousEffects[0].SetActive(false);
                    break;

                case 2:
                    {
                        leveltimer = 30;
                        starting_points[1].SetActive(true);
                        end_Points[1].SetActive(true);

                        TukTuk.transform.position = starting_points[1].transform.position;
                        TukTuk.transform.rotation = starting_points[1].transform.rotation;

                        unneeded_Effects[1].SetActive(false);
                        PreviousEffects[1].SetActive(false);
                    }
                    break;

                case 3:
                    {
                        leveltimer = 30;
                        starting_points[2].SetActive(true);
                        end_Points[2].SetActive(true);

                        TukTuk.transform.position = starting_points[2].transform.position;
                        TukTuk.transform.rotation = starting_points[2].transform.rotation;

                        unneeded_Effects[2].SetActive(false);
                        PreviousEffects[2].SetActive(false);
                    }
                    break;

                case 4:
                    {
                        leveltimer = 30;
                        starting_points[3].SetActive(true);
                        end_Points[3].SetActive(true);

                        TukTuk.transform.position = starting_points[3].transform.position;
                        TukTuk.transform.rotation = starting_points[3].transform.rotation;

                        unneeded_Effects[3].SetActive(false);
                        PreviousEffects[3].SetActive(false);
                    }
                    break;

                case 5:
                    {
                        leveltimer = 30;
                        starting_points[4].SetActive(true);
                        end_Points[4].SetActive(true);

                        TukTuk.transform.position = starting_points[4].transform.position;
                        TukTuk.transform.rotation = starting_points[4].transform.rotation;

                        unneeded_Effects[4].SetActive(false);
                        PreviousEffects[4].SetActive(false);
                    }
                    break;
                  
            }
        }
        else
        {
            // These scenes each hold a single level, so only the time limit varies; it matches the
            // maxima General gives its slider.
            switch (Application.loadedLevel)
            {
                    case 2:
                    leveltimer = 50;
                    break;
                case 3:
                    leveltimer = 60;
                    break;
                case 4:
                    leveltimer = 90;
                    break;
                case 5:
                    leveltimer = 60;
                    break;
                case 6:
                    leveltimer = 60;
                    break;
                case 7:
                    leveltimer = 80;
                    break;
                case 8:
                    leveltimer = 60;
                    break;
                case 9:
                    leveltimer = 80;
                    break;            
            }
        }
    }

	void Update ()
    {
	    // The timer can step slightly below zero, for example 0.01 minus a 0.016-second frame
	    // gives -0.006, and the next check still catches it.
	    if(leveltimer > 0)
        {
            leveltimer -= Time.deltaTime;
        }

        // Set again every frame once time runs out; General starts its grace countdown on the
        // first frame that failed is true.
        if (leveltimer <= 0)
        {
            General.failed = true;
        }
    }
}
