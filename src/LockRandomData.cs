/*
 * Generates a fresh lock code at scene start. Each picture frame under PictureFrameList gets a
 * distinct random number. The correct combination is built by reading those numbers in the order
 * MainPictureController gives. That combination overwrites the start of DrumDataCheck's
 * InputResults in Start, before DrumDataCheck's first Update splits the list into combinations.
 */
using UnityEngine;
using System.Collections.Generic;

public class LockRandomData : MonoBehaviour {

    public List<int> PictureRandomNumbers = new List<int>();
    List<int> LockRandomNumbers = new List<int>();
	GameObject _PictureFrameList;
	// Use this for initialization
	void Start () {
		_PictureFrameList = GameObject.Find("PictureFrameList");
        SetUpAllRandomNumbersForLock();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	List<int> GenerateNumbersForPictures(int TotalPictureNumber)
	{
		List<int> PictureNumbers = new List<int>();
		
        int random ;
        while (PictureNumbers.Count < TotalPictureNumber)
		{
            // The integer Random.Range excludes its upper bound, so the values run from 1 to 9.
            random = Random.Range(1, 10);

            if (!PictureNumbers.Contains(random)) 
            {
                PictureNumbers.Add(random);
            }
		}
        return PictureNumbers;
	}


    List<int> GenerateLockCombination(List<int> PictureCorrectOrder, List<int> NumbersWeHave)
    {
        List<int> CorrectCombination = new List<int>();


            for (int j = 0; j < PictureCorrectOrder.Count; j++)
            {
                // Entries of PictureCorrectOrder are 1-based picture numbers, so numbers [7,2,5]
                // with order [3,1,2] give [5,7,2].
                CorrectCombination.Add(NumbersWeHave[PictureCorrectOrder[j] - 1]);
            }

        return CorrectCombination;
    }

    void SetUpPictureNumbers(List<int> NumbersForPictures)
    {
        // Each frame takes the number at its 1-based pictureNumber, the same indexing used to
        // build the combination.
        for (int i = 0; i < _PictureFrameList.transform.GetChildCount(); i++)
        {
            ((PicureFrameController)_PictureFrameList.transform.GetChild(i).GetComponent(typeof(PicureFrameController))).myLockNumber = NumbersForPictures[((PicureFrameController)_PictureFrameList.transform.GetChild(i).GetComponent(typeof(PicureFrameController))).pictureNumber - 1];

        }
    }

    void SetUpCorrectCombination(List<int> CorrectCombination)
    {
        DrumDataCheck _DrumDataCheck = (DrumDataCheck) GameObject.Find("CodeLockMain").GetComponent(typeof(DrumDataCheck));
        List<int> InputResults = _DrumDataCheck.myInputResults;
		for (int i=0; i<CorrectCombination.Count;i++)
		{
			// Only the first CorrectCombination.Count entries, which form combination 0, are
			// replaced; any later combinations keep their earlier values.
			InputResults[i]=CorrectCombination[i];
		}
        _DrumDataCheck.myInputResults = InputResults;
    }

    void SetUpAllRandomNumbersForLock()
    {
        PictureRandomNumbers = GenerateNumbersForPictures(_PictureFrameList.transform.GetChildCount());
        LockRandomNumbers = GenerateLockCombination(((MainPictureController)_PictureFrameList.GetComponent(typeof(MainPictureController))).myPictureCorrectOrder, this.PictureRandomNumbers);
        SetUpPictureNumbers(PictureRandomNumbers);
        SetUpCorrectCombination(LockRandomNumbers);
    }
}
