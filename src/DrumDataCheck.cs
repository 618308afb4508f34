/*
 * Holds the lock's solution combinations and compares the drums' current states against them. The
 * flat InputResults list is split on the first Update into Results, one list of DrumCount values
 * per combination. Until that frame has run, CheckCombination returns false for every number. Each
 * drum is a child carrying SingleRotatingPartData and is read in child order. The two lock-control
 * methods give each drum a ParalellLocks list, either all zeros or random offsets.
 */
using UnityEngine;
using System.Collections.Generic;

public class DrumDataCheck : MonoBehaviour {


    int DrumCount;
    int resultCount;

    #region Test

    public Dictionary<int, List<int>> Results = new Dictionary<int, List<int>>();
    public List<int> InputResults = new List<int>();

    #endregion
    bool _firstTime = true;

    public int MyDrumCount
    {
        get 
        {
            return DrumCount; 
        }
    }

    public List<int> myInputResults
    {
        get { return InputResults; }
        set { InputResults = value; }
    }

    public int MyResultCount
    {
        get 
        {
            return resultCount; 
        }
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (_firstTime == true)
        {
            DrumCount = gameObject.transform.GetChildCount();
            // Integer division drops a trailing partial group. With 3 drums and 7 inputs,
            // resultCount is 2: Results[0] takes inputs 0-2 and Results[1] takes inputs 3-5.
            resultCount = (InputResults.Count / DrumCount);
            for (int i = 0; i < resultCount; i++)
            {
                Results.Add(i, new List<int>());
                for (int j = (i * DrumCount); j < (i * DrumCount + DrumCount); j++)
                {
                    Results[i].Add(InputResults[j]);
                }

            }
            _firstTime = false;
        }
    }

    List<int> GetCurrentPosition()
    {
        List<int> CurrentPosition = new List<int>();

        for (int i = 0; i < DrumCount; i++)
        {
            CurrentPosition.Add(((SingleRotatingPartData)gameObject.transform.GetChild(i).GetComponent(typeof(SingleRotatingPartData))).DrumLogicalState);
        }

        return CurrentPosition;
    }

    public bool CheckCombination(int CombinationNr)
    {
        bool CombinationCheck = false;
        // An out-of-range number gives false, and so does any call made before the first Update,
        // while resultCount is still 0.
        if (CombinationNr < resultCount && CombinationNr >= 0)
        {
            List<int> pos = GetCurrentPosition();
            CombinationCheck = true;
            for (int i = 0; i < DrumCount; i++)
            {
                if (Results[CombinationNr][i] != pos[i])
                    CombinationCheck = false;
            }
        }
        return CombinationCheck;
    }

    /// <summary>
    /// Every drum receives the same all-zero list instance.
    /// </summary>
    public void EasyLockControll()
    {
        List<int> none = new List<int>();
        for (int i = 0; i < DrumCount; i++)
        {
            none.Add(0);
        }
        
        for (int i = 0; i < gameObject.transform.GetChildCount(); i++)
        {
            ((SingleRotatingPartData)gameObject.transform.GetChild(i).transform.GetComponent(typeof(SingleRotatingPartData))).ParalellLocks = none;
        }
    }

    /// <summary>
    /// Draws a random ordering of the drum indices, then walks it. Each drum's list has 0 for
    /// itself and for every drum earlier in the ordering, and a random value from -3 to 3 for the
    /// rest. With 3 drums ordered 2, 0, 1: drum 2 gets [r,r,0], drum 0 gets [0,r,0] and drum 1 gets
    /// [0,0,0].
    /// </summary>
    public void HardLockControll()
    {
        Dictionary<int, List<int>> paralelLocks = new Dictionary<int, List<int>>();
        List<int> Number = new List<int>();
        List<int> Blocked = new List<int>();
        int number=0;
        // Keeps drawing until all DrumCount distinct indices are taken. DrumCount is only set by
        // the first Update.
        while(Number.Count<DrumCount)
        {
            number = Random.Range(0,DrumCount);
            if (!Number.Contains(number))
                Number.Add(number);  
        }
        for (int i = 0; i < DrumCount; i++)
        {
            paralelLocks.Add(Number[i],new List<int>());
            Blocked.Add(Number[i]);

            for (int j = 0; j < DrumCount; j++)
            {
                if (Blocked.Contains(j))
                    paralelLocks[Number[i]].Add(0);
                else paralelLocks[Number[i]].Add(Random.Range(-3,4));
            }
        }
        // Child i receives the list keyed i, so the dictionary filled in shuffled order still maps
        // to drums by index.
        for (int i = 0; i < gameObject.transform.GetChildCount(); i++)
        {
            ((SingleRotatingPartData)gameObject.transform.GetChild(i).transform.GetComponent(typeof(SingleRotatingPartData))).ParalellLocks = paralelLocks[i];
        }
    }
}
