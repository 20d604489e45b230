/*
 * Shows the digits of myTextField as a row of carousel copies revealed one at a time. On each
 * enable it hides the template and the text, splits the text into single digits, and clones
 * myCarouselBase once per digit under myMask. It labels each clone's first child around its digit
 * and spreads the two-digit case apart by contraOffset. Update then activates one clone every
 * offsetAmt seconds. OnDisable destroys the clones and restores contraOffset, so the next enable
 * rebuilds from the current text.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;

public class ticker : MonoBehaviour
{
    public Text myTextField;
    public int xOffset;
    public GameObject myCarouselBase;
    public GameObject[] myCarouselArray;
    public GameObject myMask;
    public float offsetAmt;
    public float contraOffset;
    /// <summary>
    /// Holds the inspector value of contraOffset, because doInitTicker sets contraOffset to zero
    /// for any digit count other than two.
    /// </summary>
    private float previousContraOffset;

    private int myNumDigits = 0;
    private int currentStep = 0;

    /// <summary>
    /// Guards Update, which would otherwise index myCarouselArray before doInitTicker has built it.
    /// </summary>
    private bool isInitialized = false;
    private float secsToNext;

    void Awake()
    {
        previousContraOffset = contraOffset;
    }

    void Start()
    {

    }

    void OnEnable()
    {
        if (myCarouselArray != null)
        {
            for (int i = 0; i < myCarouselArray.Length; i++)
            {
                myCarouselArray[i].SetActive(false);
            }
        }

        currentStep = 0; //reset to 0 so that it pops out 1 by 1 instead of all at once after first enable
        secsToNext = offsetAmt; //reset to offsetAmt

        isInitialized = false;
        doInitTicker(); //restart initialization in case we changed digits dynamically
    }

    void OnDisable()
    {
        isInitialized = false;

        for (int i = myCarouselArray.Length; i > 0; i--)
        {
            Destroy(myCarouselArray[i - 1]);
        }

        myCarouselArray = null;

        contraOffset = previousContraOffset;
    }

    void doInitTicker()
    {
        myCarouselBase.SetActive(false);
        myTextField.transform.gameObject.SetActive(false);

        string tempText = myTextField.text;
        int[] tempIntArray = doSplitText(tempText);
        myNumDigits = tempIntArray.Length;

        myCarouselArray = new GameObject[myNumDigits];

        if (myNumDigits != 2)
        {
            contraOffset = 0;
        }

        for (int i = 0; i < myNumDigits; i++)
        {

            myCarouselArray[i] = Instantiate(myCarouselBase, myCarouselBase.transform.position, this.transform.rotation) as GameObject;
            myCarouselArray[i].transform.SetParent(myMask.transform, true);
            myCarouselArray[i].transform.localScale = new Vector3(1, 1, 1);

            // The clone's first child holds the digit Text elements that doSetLabels fills.
            Transform myCarousel = myCarouselArray[i].transform.GetChild(0);
            doSetLabels(myCarousel, tempIntArray[i]);

            // Offset the next digit to the right
            var rectTransform = myCarouselArray[i].transform as RectTransform;
            var rectPosition = rectTransform.anchoredPosition;
            // Every clone starts at the template's position. With two digits and contraOffset 20,
            // the first clone moves to x+20 and the second to x-20; other counts have contraOffset
            // 0 and do not move.
            rectPosition.x += (i == 0 ? contraOffset : -contraOffset);
            rectTransform.anchoredPosition = rectPosition;
        }

        isInitialized = true;
    }

    // Update is called once per frame

    void Update()
    {
        if (isInitialized)
        {
            if (currentStep < myCarouselArray.Length)
            {
                secsToNext -= Time.deltaTime;

                // Resetting to offsetAmt, instead of adding it, discards any time that overshot
                // zero.
                if (secsToNext <= 0)
                {
                    secsToNext = offsetAmt;
                    myCarouselArray[currentStep].SetActive(true);
                    currentStep++;
                }
            }
        }
    }


    public void doSetLabels(Transform myObject, int myNum)
    {
        int myChildren = myObject.childCount;
        for (int i = 0; i < myChildren; i++)
        {
            Transform labelObject = myObject.GetChild(i);
            Text tempText = labelObject.GetComponent<Text>();

            // Child i shows myNum + 1 - i, wrapped into a single digit. For myNum 0 the children
            // read 1, 0, 9, 8 (-1 becomes 9, -2 becomes 8). For myNum 9, child 0 gives 10, which
            // becomes 1.
            int currNum = (myNum + 1) - i;

            if (currNum < 0)
            {
                currNum = Math.Abs(currNum);
                currNum = 10 - currNum;
            }

            if (currNum > 9)
            {
                currNum -= 9;
            }

            tempText.text = currNum.ToString();
        }
    }

    private int[] doSplitText(string myText)
    {
        int[] tempMyInts = new int[myText.Length];

        for (int i = 0; i < myText.Length; i++)
        {
            string tempNum = myText[i].ToString();
            // int.Parse throws FormatException on any non-digit character such as a sign, space or
            // separator, so the text must contain only digits.
            int tempInt = int.Parse(tempNum);
            tempMyInts[i] = tempInt;
        }

        return tempMyInts;
    }

    /// <summary>
    /// Waits offsetAmt seconds and then activates myObject; a caller must start it with
    /// StartCoroutine.
    /// </summary>
    public IEnumerator doEnable(GameObject myObject)
    {
        yield return new WaitForSeconds(offsetAmt);
        myObject.SetActive(true);
    }
}
