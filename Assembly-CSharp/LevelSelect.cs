/*
 * Drives a level-select screen. On start it greys out each level thumbnail whose completion flag
 * in PlayerPrefs is unset. On a load request it maps a scene build index to a thumbnail and
 * refuses the load if that thumbnail shows the locked sprite; otherwise it plays a fade and loads
 * the scene after 1.5 seconds. The locked sprite on a thumbnail is the only lock state, and every
 * later check compares against it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelSelect : MonoBehaviour {

    public Animator fadeAnim;

    public GameObject LS;
    /// <summary>
    /// Mirrors whether LS is active in the hierarchy, updated once per frame in Update.
    /// </summary>
    private bool activated;

    /// <summary>
    /// Set when a load starts and never cleared here, so once the load coroutine is running every
    /// further LoadLevel call is ignored for the life of this component.
    /// </summary>
    private bool loading;

    public Image[] levelImages;
    public Sprite locked;

    void Start () {
        CheckPrefs();
    }
	
    void Update() {
        if (!activated && LS.gameObject.activeInHierarchy) {
            activated = true;
        }
        if (activated && !LS.gameObject.activeInHierarchy) {
            activated = false;
        }
    }

    /// <summary>
    /// Only ever assigns the locked sprite, so thumbnails of completed levels keep whatever sprite
    /// they were given in the scene. PlayerPrefs.GetInt returns 0 for a missing key, so on a fresh
    /// save every checked thumbnail is locked. completelevelN locks thumbnail N, except
    /// completelevel1, which also locks thumbnails 0 and 25; levelImages needs at least 26 entries.
    /// </summary>
    public void CheckPrefs() { 
        if(PlayerPrefs.GetInt("completelevel1") == 0) {levelImages[0].sprite = locked; levelImages[1].sprite = locked; levelImages[25].sprite = locked;}
        if (PlayerPrefs.GetInt("completelevel2") == 0) { levelImages[2].sprite = locked; }
        if (PlayerPrefs.GetInt("completelevel3") == 0) { levelImages[3].sprite = locked; }
        if (PlayerPrefs.GetInt("completelevel4") == 0) { levelImages[4].sprite = locked; }
        if (PlayerPrefs.GetInt("completelevel5") == 0) { levelImages[5].sprite = locked; }
        if (PlayerPrefs.GetInt("completelevel6") == 0) { levelImages[6].sprite = locked; }
        if (PlayerPrefs.GetInt("completelevel7") == 0) { levelImages[7].sprite = locked; }
        if (PlayerPrefs.GetInt("completelevel8") == 0) { levelImages[8].sprite = locked; }
        if (PlayerPrefs.GetInt("completelevel9") == 0) { levelImages[9].sprite = locked; }
        if (PlayerPrefs.GetInt("completelevel10") == 0) { levelImages[10].sprite = locked; }
        if (PlayerPrefs.GetInt("completelevel11") == 0) { levelImages[11].sprite = locked; }
        if (PlayerPrefs.GetInt("completelevel12") == 0) { levelImages[12].sprite = locked; }
        if (PlayerPrefs.GetInt("completelevel13") == 0) { levelImages[13].sprite = locked; }
        if (PlayerPrefs.GetInt("completelevel14") == 0) { levelImages[14].sprite = locked; }
        if (PlayerPrefs.GetInt("completelevel15") == 0) { levelImages[15].sprite = locked; }
        if (PlayerPrefs.GetInt("completelevel16") == 0) { levelImages[16].sprite = locked; }
        if (PlayerPrefs.GetInt("completelevel17") == 0) { levelImages[17].sprite = locked; }
        if (PlayerPrefs.GetInt("completelevel18") == 0) { levelImages[18].sprite = locked; }
        if (PlayerPrefs.GetInt("completelevel19") == 0) { levelImages[19].sprite = locked; }
        if (PlayerPrefs.GetInt("completelevel20") == 0) { levelImages[20].sprite = locked; }
        if (PlayerPrefs.GetInt("completelevel21") == 0) { levelImages[21].sprite = locked; }
        if (PlayerPrefs.GetInt("completelevel22") == 0) { levelImages[22].sprite = locked; }
        if (PlayerPrefs.GetInt("completelevel23") == 0) { levelImages[23].sprite = locked; }
        if (PlayerPrefs.GetInt("completelevel24") == 0) { levelImages[24].sprite = locked; }
    }

    public void LoadHubWorld() {
        if(levelImages[25].sprite != locked) {
            LoadLevel(3);
        }
    }

    /// <summary>
    /// A load passes two gates: the thumbnail at ConvertIndexToLevel(index) - 1 must be unlocked,
    /// and for index 3 or 2 thumbnail 25 or thumbnail 0 must also be unlocked. For example, index 6
    /// maps to 11, so thumbnail 10 is checked, which completelevel10 unlocks; index 3 maps to 3, so
    /// thumbnails 2 and 25 must both be unlocked.
    /// </summary>
    public void LoadLevel(int index) { // so indexes 3 and 2 are the hub worlds.
        if (!loading) {
            if (levelImages[ConvertIndexToLevel(index) - 1].sprite != locked) {
                if ((index != 3 && index != 2) || (index == 3 && levelImages[25].sprite != locked || index == 2 && levelImages[0].sprite != locked)) {
                    loading = true;
                    StartCoroutine(LoadLevelIndex(index));
                }
            }
        }
    }

    /// <summary>
    /// Lookup from scene build index to a 1-based level number that picks a thumbnail. Several
    /// indices share a number (4 and 2 both give 2, 13 and 8 both give 8), and any index not listed
    /// gives 0.
    /// </summary>
    private int ConvertIndexToLevel(int index) {
        if (index == 2) { return 2; } else if (index == 3) { return 3; } else if (index == 4) { return 2; } else if (index == 5) { return 3; } else if (index == 6) { return 11; } else if (index == 7) { return 7; } else if (index == 8) { return 8; } else if (index == 9) { return 12; } else if (index == 10) { return 14; } else
        if (index == 11) { return 11; } else if (index == 12) { return 4; } else if (index == 13) { return 8; } else if (index == 14) { return 23; } else if (index == 15) { return 10; } else if (index == 16) { return 9; } else if (index == 17) { return 5; } else if (index == 18) { return 16; } else if (index == 19) { return 20; } else
        if (index == 20) { return 13; } else if (index == 21) { return 17; } else if (index == 22) { return 6; } else if (index == 23) { return 22; } else if (index == 24) { return 21; } else if (index == 25) { return 19; } else if (index == 26) { return 18; } else if (index == 27) { return 24; } else if (index == 28) { return 28; } else if (index == 29) { return 25; }
        return 0;
    }
    
    /// <summary>
    /// WaitForSeconds runs on scaled time, so the fade gets 1.5 seconds to play before the scene at
    /// this build index replaces the current one.
    /// </summary>
    public IEnumerator LoadLevelIndex(int index) {
        fadeAnim.SetBool("OnOff", true);
        yield return new WaitForSeconds(1.5f);
        UnityEngine.SceneManagement.SceneManager.LoadScene(index);
    }
}
