/*
 * Runs a typed birth-date popup. OnDateEdited keeps the input as digits with slashes inserted
 * automatically, in month/day/year order, and updates a visible copy plus the remaining filler
 * text. Update moves the popup camera when the on-screen keyboard covers the field and moves it
 * back when the keyboard closes, using a keyboard height read through Android Java calls.
 * SubmitAge validates the date, broadcasts it as a user_attributes analytics event, then either
 * shows an error or triggers the HSAsyncRequestController and a loading spinner.
 * HandleAgeGateResponse hides the spinner and closes the HSPopup.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

namespace RENNOTIA.Client.HS
{
  public class HSAgeGatePopupController : HSMonoBehaviour
  {

    [SerializeField] Camera popupCamera;
    [SerializeField] float paddingKeyboard;
    /// <summary>
    /// True from the moment the keyboard appears until ResetPosition runs, so the move coroutine
    /// starts only once per keyboard showing.
    /// </summary>
    bool isCameraShifted;

    [SerializeField] InputField dateField;
    [SerializeField] Text visibleText;
    [SerializeField] Text fillerText;
    [SerializeField] string baseFillerText;
    [SerializeField] Text errorText;

    /// <summary>
    /// Minimum age in years that SubmitAge accepts.
    /// </summary>
    [SerializeField] int CutOffAge;

    /// <summary>
    /// Months with 31 days, filled in Start; SubmitAge treats every other month as 30 days, or
    /// 28/29 for February.
    /// </summary>
    List<int> longMonths;
    /// <summary>
    /// Previous formatted text. OnDateEdited compares lengths with it to tell a typed character
    /// from a deletion.
    /// </summary>
    string lastDateInput = string.Empty;

    // Use this for initialization
    void Start()
    {
      errorText.gameObject.SetActive(false);
      int[] longMonthsInts = { 1, 3, 5, 7, 8, 10, 12 };
      longMonths = new List<int>();
      longMonths.AddRange(longMonthsInts);

      dateField.onValueChange.AddListener(OnDateEdited);
    }

    // Update is called once per frame
    void Update()
    {
      if (TouchScreenKeyboard.visible && !isCameraShifted)
      {
        StartCoroutine(MoveStuff());       
        isCameraShifted = true;
      }
      else if (!TouchScreenKeyboard.visible && isCameraShifted)
      {
        ResetPosition();
      }
    }

    void ResetPosition()
    {
      // Cancels a pending MoveStuff or TranslateCamera so the camera is not moved again after
      // being reset to y 0.
      StopAllCoroutines();
      float currentScreenFieldHeight = popupCamera.WorldToScreenPoint(dateField.transform.position).y;
      print("FIELD SCREEN AFTER MOVE: " + currentScreenFieldHeight);
      Vector3 camPos = popupCamera.transform.position;
      camPos.y = 0;
      popupCamera.transform.position = camPos;

      isCameraShifted = false;
    }

    /// <summary>
    /// Moves the camera linearly to y = distance over 0.2 seconds, clamping the last step so it
    /// lands exactly on the target. Example: with a 0.05 s frame time, y becomes 0.25, 0.5, 0.75
    /// and 1.0 times distance. Only y changes.
    /// </summary>
    IEnumerator TranslateCamera(float distance)
    {
      Vector3 camPos = popupCamera.transform.position;
      float timeToMove = 0.2f;
      float totalDeltaTime = 0.0f;
      while (totalDeltaTime < timeToMove)
      {
        totalDeltaTime += Time.deltaTime;
        if (totalDeltaTime > timeToMove)
          totalDeltaTime = timeToMove;
        camPos.y = (totalDeltaTime / timeToMove) * distance;
        popupCamera.transform.position = camPos;
        yield return null;
      }
    }

    IEnumerator MoveStuff()
    {
      yield return new WaitForSeconds(0.3f);

      // Depth from the camera to the field, so ScreenToWorldPoint projects onto the field's plane.
      float distance = dateField.transform.position.z - popupCamera.transform.position.z;

      float bottomOfCameraWorldSpace = popupCamera.ScreenToWorldPoint(new Vector3(0, 0, distance)).y;
      // The screen row at keyboard height, converted to world space, is where the top of the
      // keyboard falls on the field's plane.
      float targetWorldSpaceY = popupCamera.ScreenToWorldPoint(new Vector3(0, GetKeyboardHeight(), distance)).y;

      print("PlaygroundValues: " + GetKeyboardHeight() + ", " + targetWorldSpaceY + ", " + bottomOfCameraWorldSpace + ", " + dateField.transform.position);

      // Moves only when the field sits below the keyboard top plus the padding. translateDistance
      // is then negative, which lowers the camera so the field appears higher on screen.
      if (dateField.transform.position.y < targetWorldSpaceY + paddingKeyboard)
      {
        float translateDistance = dateField.transform.position.y - paddingKeyboard - targetWorldSpaceY;
        StartCoroutine(TranslateCamera(translateDistance));
      }
    }

    /// <summary>
    /// Keyboard height is the screen height minus the height of the window's visible frame, in
    /// pixels. Example: a 1920 screen with a 1200 visible frame gives 720.
    /// </summary>
    private float GetKeyboardHeight()
    {
      using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
      {
        AndroidJavaObject unityActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject unityPlayerObj = unityActivity.Get<AndroidJavaObject>("mUnityPlayer");
        AndroidJavaObject unityView = unityPlayerObj.Call<AndroidJavaObject>("getView");
        using (AndroidJavaObject r = new AndroidJavaObject("android.graphics.Rect"))
        {
          unityView.Call("getWindowVisibleDisplayFrame", r);
          int keyboard = Screen.height - r.Call<int>("height");
          return keyboard;
        }
      }
    }

    public void OnDateEdited(string text)
    {
      errorText.gameObject.SetActive(false);
      string inputString = text;
      // Equal lengths mean no insert or delete, so the text is left as is. lastDateInput is
      // updated before the field is rewritten, so any change event that write raises returns here.
      if (inputString.Length == lastDateInput.Length)
        return;
      else if (inputString.Length > lastDateInput.Length)
      {
        string newChar = inputString.Substring(inputString.Length - 1);
        int val;
        // Only the last character is checked. A digit is kept; a "/" is kept unless the slash key
        // is held; anything else is removed.
        if ((newChar != "/" || Input.GetKey(KeyCode.Slash)) && !int.TryParse(newChar, out val))
        {
          //This is not a number, remove it
          inputString = inputString.Substring(0, inputString.Length - 1);
        }
        else if (lastDateInput.Length == 1)
        {
          // Appends the first slash after the second digit: "1" then "12" becomes "12/".
          if (text.Length == 2)
          {
            inputString += "/";
          }
        }
        else if (lastDateInput.Length == 4)
        {
          // Appends the second slash after the fifth character: "12/3" then "12/34" becomes
          // "12/34/".
          if (text.Length == 5)
          {
            inputString += "/";
          }
        }
      }
      else if (lastDateInput.Length > dateField.text.Length)
      {
        // Deleting right after a slash also removes the preceding digit: "12/" with a backspace
        // becomes "1".
        if (lastDateInput.EndsWith("/") && inputString.Length > 0)
        {
          inputString = inputString.Substring(0, text.Length - 1);
        }
      }

      if (inputString == string.Empty)
      {
        visibleText.text = " ";
      }
      else
      {
        visibleText.text = inputString;
      }

      // The filler shows whatever part of baseFillerText has not been typed over. For example,
      // three typed characters leave all but its first three characters.
      if (inputString.Length <= baseFillerText.Length)
      {
        fillerText.text = baseFillerText.Substring(inputString.Length);
      }
      else
      {
        fillerText.text = string.Empty;
      }

      lastDateInput = inputString;
      dateField.text = inputString;
      // Keeps the caret at the end, since the text was rewritten.
      dateField.MoveTextEnd(false);
    }

    public void SubmitAge()
    {
      bool acceptInput = true;

      // Every check below runs; any failure clears acceptInput, and a failed parse leaves that
      // component at 0.
      string[] dateComponents = dateField.text.Split('/');
      int month = 0;
      int day = 0;
      int year = 0;
      if(dateComponents.Length < 3 ||
        !int.TryParse(dateComponents[0], out month) ||
        !int.TryParse(dateComponents[1], out day) ||
        !int.TryParse(dateComponents[2], out year))
      {
        acceptInput = false;
      }
      if(month < 1 || month > 12)
      {
        acceptInput = false;
      }
      int maxDayOfMonth = 31;
      if(!longMonths.Contains(month))
      {
        // The year range check guards IsLeapYear, which throws outside 1..9999. Example: month 2
        // of a leap year gives 29, month 4 gives 30.
        maxDayOfMonth = (month == 2) ? ((year >= 1 && year <= 9999 && System.DateTime.IsLeapYear(year)) ? 29 : 28) : 30;
      }
      if(day < 1 || day > maxDayOfMonth)
      {
        acceptInput = false;
      }
      if(year < 1 || year > System.DateTime.Now.Year)
      {
        acceptInput = false;
      }
      if(acceptInput)
      {
        System.DateTime inputDate = new System.DateTime(year, month, day);

        // Subtracts one when this year's birthday is still ahead, the same as
        // HSAgeGateController.VerifyDate.
        int age = System.DateTime.Now.Year - inputDate.Year;
        if (System.DateTime.Now.Month < inputDate.Month)
        {
          age--;
        }
        else if (System.DateTime.Now.Month == inputDate.Month)
        {
          if(System.DateTime.Now.Day < inputDate.Day)
          {
            age--;
          }
        }

        // The birth date is broadcast for any valid date, before the age is compared with
        // CutOffAge.
        HSAnalyticsEvent analEvent = new HSAnalyticsEvent("user_attributes");
        analEvent.SetProperty("birth_date", inputDate.Month + "/" + inputDate.Day + "/" + inputDate.Year);
        Broadcast(analEvent);

        if (age < CutOffAge)
        {
          errorText.gameObject.SetActive(true);
          errorText.text = "Sorry, you must be at least " + CutOffAge + " years old to play!";
        }       
        else                
        {
          // Expects an HSAsyncRequestController on the same GameObject; the spinner stays up until
          // HandleAgeGateResponse hides it.
          GetComponent<HSAsyncRequestController>().Trigger();
          Broadcast(new HSLoadingSpinnerShowEvent(string.Empty, string.Empty));
        }
      }
      else
      {
        errorText.gameObject.SetActive(true);
        errorText.text = "Please enter a valid date!";
      }
    }

    public void HandleAgeGateResponse()
    {
      Broadcast(new HSLoadingSpinnerHideEvent());
      // Expects an HSPopup on the same GameObject.
      GetComponent<HSPopup>().OnClose();
    }
  }
}
