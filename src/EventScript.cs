/*
 * Scores objects that touch this one. Each tag maps to a point value and a green or red count, the
 * sums go into SceneScript's static totals, and the touching object is deactivated. Cloud-tagged
 * objects are ignored. In scene 30 no scoring happens, but the object is still deactivated. A
 * positive or negative result plays its sound at most once per 0.1 s, and it shows description 3
 * when that component is enabled.
 */
using UnityEngine;

public class EventScript : MonoBehaviour
{
    float GreenGetTime;
    float RedGetTime;
    public GameControlSoundsScript _target;
    public GameDescriptionScript _gtarget;
    void OnEnable()
    {
        _target = _target.GetComponent<GameControlSoundsScript>();
        _gtarget = _gtarget.GetComponent<GameDescriptionScript>();
    }
    void OnColFunction(Transform col)
    {
        if (col.tag == "Cloud")
            return;
        // Each call handles one object, so at most one branch below matches. An unknown tag scores
        // 0, counts nothing and plays nothing, but its object is still deactivated.
        int _score = 0, _greenBlockCount = 0, _redBlockCount = 0;
        if (col.tag == "Can_Green_Thick")
        {
            _score += 5;
            _greenBlockCount++;
        }
        else if (col.tag == "Can_Green_Tall")
        {
            _score += 3;
            _greenBlockCount++;
        }
        else if (col.tag == "Can_Green_Thin")
        {
            _score += 2;
            _greenBlockCount++;
        }
        else if (col.tag == "Can_Red_Thick")
        {
            _score -= 5;
            _redBlockCount++;
        }
        else if (col.tag == "Can_Red_Thin")
        {
            _score -= 2;
            _redBlockCount++;
        }
        else if (col.tag == "Can_Red_Tall")
        {
            _score -= 6;
            _redBlockCount++;
        }
        else if (col.tag == "Can_Green_Small")
        {
            _score += 1;
            _greenBlockCount++;
        }
        else if (col.tag == "Can_Green_Star")
        {
            _score += 60;
            _greenBlockCount++;
        }
        else if (col.tag == "Can_Green_SmallStar")
        {
            _score += 10;
            _greenBlockCount++;
        }
        else if (col.tag == "Can_Green_BigStar")
        {
            _score += 160;
            _greenBlockCount++;
        }
        else if (col.tag == "Can_Red_Star")
        {
            // A red star takes away 60, the same amount a green star adds.
            _score += -60;
            _redBlockCount++;
        }
        else if (col.tag == "Can_Red_SmallStar")
        {
            _score -= 20;
            _redBlockCount++;
        }
        if (SceneScript.LocalSceneNumber != 30)
        {
            if(_score>0)
            {
                // Green and red keep separate timestamps, so each sound is throttled on its own.
                // For example, two green cans 0.05 s apart both add their score but play one
                // sound.
                if (Time.time - GreenGetTime > 0.1f)
                {
                    GreenGetTime = Time.time;
                    _target.IncreaseScore();
                }
                if (_gtarget.enabled)
                    _gtarget.ShowDescription(3);
            }
            else if(_score<0)
            {
                if (Time.time - RedGetTime > 0.1f)
                {
                    RedGetTime = Time.time;
                    _target.DecreaseScore();
                }
                if (_gtarget.enabled)
                    _gtarget.ShowDescription(3);
            }
            SceneScript.greenBlockCount += _greenBlockCount;
            SceneScript.redBlockCount += _redBlockCount;
            SceneScript.score += _score;
        }
        col.gameObject.SetActive(false);
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        OnColFunction(col.transform);
    }
    /// <summary>
    /// The 3D callbacks route to the same handler as the 2D ones.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        OnColFunction(other.transform);
    }
    void OnCollisionEnter2D(Collision2D col)
    {
        OnColFunction(col.transform);
    }
    void OnCollisionEnter(Collision collision)
    {
        OnColFunction(collision.transform);
    }
}
