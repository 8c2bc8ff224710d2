/*
 * Drives a drop-down birth-date picker and the age check behind its Play button. Start fills the
 * month panel with twelve buttons, the day panel with an initial 20, and the year panel from the
 * current year down to 1900. Each button is wired to the shared selected-date Text fields and to
 * this controller. Button clicks call back into generateDaysButtonList, HideLists and
 * SetPlayButtonActive. VerifyDate turns the three texts into a date, computes the age, and either
 * stores a pass in PlayerPrefs and broadcasts HSAgeGatePassedEvent or shows the under-age box.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.HS
{
    public class HSAgeGateController : HSMonoBehaviour
    {
      [SerializeField] Text selectedMonth = null;
      [SerializeField] Text selectedDay = null;
      [SerializeField] Text selectedYear = null;

      [SerializeField] GameObject monthPanel = null;
      [SerializeField] GameObject dayPanel = null;
      [SerializeField] GameObject yearPanel = null;

      [SerializeField] ScrollRect monthsScrollView = null;
      [SerializeField] Image monthsBorder = null;
      [SerializeField] ScrollRect daysScrollView = null;
      [SerializeField] Image daysBorder = null;
      [SerializeField] ScrollRect yearsScrollView = null;
      [SerializeField] Image yearsBorder = null;

      [SerializeField] Button playButton = null;      
      [SerializeField] GameObject youngBox = null;      
      /// <summary>
      /// Template cloned for every month, day and year button.
      /// </summary>
      [SerializeField] HSAgeGateButtonController ageGateButtonController = null;

      void Start()
      {
        HSAgeGateButtonController ageGateButton;
        for (int i = 1; i <= 12; i++)
        {
          ageGateButton = (HSAgeGateButtonController)Instantiate(ageGateButtonController);
          // Zero-padded as "01".."12", the exact strings HSAgeGateButtonController's month switch
          // matches.
          ageGateButton.SetButtonText((i < 10) ? "0" + i : i + "");
          ageGateButton.ButtonType = HSAgeGateButtonController.ButtonTypes.MonthButton;
          ageGateButton.SetSelectedDateReferences(selectedMonth, selectedDay, selectedYear);
          ageGateButton.SetAgeGateController(this);
          ageGateButton.transform.SetParent(monthPanel.transform);
          // SetParent keeps the world scale by default, so the local scale is reset to 1 to match
          // the panel.
          ageGateButton.transform.localScale = new Vector3(1, 1, 1);
        }

        // Offers 20 days until a month is picked; choosing a month rebuilds the list with 29, 30
        // or 31 days.
        generateDaysButtonList(20);

        // Newest year first; the range grows with the clock's current year.
        for (int i = System.DateTime.Now.Year; i >= 1900; i--)
        {
          ageGateButton = (HSAgeGateButtonController)Instantiate(ageGateButtonController);
          ageGateButton.SetButtonText(i + "");
          ageGateButton.ButtonType = HSAgeGateButtonController.ButtonTypes.YearButton;
          ageGateButton.SetSelectedDateReferences(selectedMonth, selectedDay, selectedYear);
          ageGateButton.SetAgeGateController(this);
          ageGateButton.transform.SetParent(yearPanel.transform);
          ageGateButton.transform.localScale = new Vector3(1, 1, 1);
        }
      }
     
      public void VerifyDate()
      {
        HideLists();
        // Relies on Play being enabled only after all three values are chosen. A "-" text makes
        // Convert.ToInt32 throw.
        // A day the chosen month lacks in the chosen year (29 in February of a non-leap year) is
        // reset, as picking a month resets a day that month lacks.
        if (System.Convert.ToInt32(selectedDay.text) > System.DateTime.DaysInMonth(System.Convert.ToInt32(selectedYear.text), System.Convert.ToInt32(selectedMonth.text)))
        {
          selectedDay.text = "-";
          SetPlayButtonActive(false);
          return;
        }
        System.DateTime result = new System.DateTime(System.Convert.ToInt32(selectedYear.text), System.Convert.ToInt32(selectedMonth.text), System.Convert.ToInt32(selectedDay.text));
        // The year difference is reduced by one when the birthday has not yet come this year.
        // Example: today is month 3 day 10 and the birth date is month 3 day 15 with a year
        // difference of 18, so the age is 17 and the gate fails.
        int age = System.DateTime.Now.Year - result.Year;
        if (System.DateTime.Now.Month < result.Month)
        {
          age--;
        }
        else if (System.DateTime.Now.Month == result.Month && System.DateTime.Now.Day < result.Day)
        {
          age--;
        }

        // Passing sets "age_gate" to 1 and stores the birth date as month/day/year without zero
        // padding.
        if (age >= 18)
        {
          PlayerPrefs.SetInt("age_gate", 1);
          SGMonoBehaviourSingleton<HSClient>.Instance.Broadcast(new HSAgeGatePassedEvent());
          PlayerPrefs.SetString("player_age", result.Month + "/" + result.Day + "/" + result.Year);
        }
        else
        {
          // Nothing is saved on failure; DismissYoungBox hides the box so another date can be
          // tried.
          youngBox.SetActive(true);
        }
      }
     
      public void DismissYoungBox()
      {
        youngBox.SetActive(false);
      }

      public void SetPlayButtonActive(bool active)
      {
        playButton.interactable = active;
      }

      /// <summary>
      /// Each toggle flips its own list and border, then closes the other two, so at most one list
      /// is open at a time.
      /// </summary>
      public void ToggleMonthsList()
      {
        monthsScrollView.gameObject.SetActive(monthsScrollView.gameObject.activeSelf ? false : true);
        monthsBorder.gameObject.SetActive(monthsBorder.gameObject.activeSelf ? false : true);
        HideDaysList();
        HideYearsList();
      }

      public void ToggleDaysList()
      {
        daysScrollView.gameObject.SetActive(daysScrollView.gameObject.activeSelf ? false : true);
        daysBorder.gameObject.SetActive(daysBorder.gameObject.activeSelf ? false : true);
        HideMonthsList();
        HideYearsList();
      }

      public void ToggleYearsList()
      {
        yearsScrollView.gameObject.SetActive(yearsScrollView.gameObject.activeSelf ? false : true);
        yearsBorder.gameObject.SetActive(yearsBorder.gameObject.activeSelf ? false : true);
        HideMonthsList();
        HideDaysList();
      }

      public void HideLists()
      {
        HideMonthsList();
        HideDaysList();
        HideYearsList();
      }

      public void HideMonthsList()
      {
        monthsScrollView.gameObject.SetActive(false);
        monthsBorder.gameObject.SetActive(false);
      }

      public void HideDaysList()
      {
        daysScrollView.gameObject.SetActive(false);
        daysBorder.gameObject.SetActive(false);
      }

      public void HideYearsList()
      {
        yearsScrollView.gameObject.SetActive(false);
        yearsBorder.gameObject.SetActive(false);
      }

      /// <summary>
      /// Clears and rebuilds the day buttons whenever a month is chosen, so the number of buttons
      /// matches that month's length.
      /// </summary>
      public void generateDaysButtonList(int numButtons)
      {
        foreach (Transform child in dayPanel.transform)
        {
          // Destroy takes effect at the end of the frame, so removing children while iterating the
          // transform does not disturb the loop; the old buttons disappear after the new ones are
          // added.
          Destroy(child.gameObject);
        }

        HSAgeGateButtonController ageGateButton;
        for (int i = 1; i <= numButtons; i++)
        {
          ageGateButton = (HSAgeGateButtonController)Instantiate(ageGateButtonController);
          ageGateButton.SetButtonText((i < 10) ? "0" + i : i + "");
          ageGateButton.ButtonType = HSAgeGateButtonController.ButtonTypes.DayButton;
          ageGateButton.SetSelectedDateReferences(selectedMonth, selectedDay, selectedYear);
          ageGateButton.SetAgeGateController(this);
          ageGateButton.transform.SetParent(dayPanel.transform);
          ageGateButton.transform.localScale = new Vector3(1, 1, 1);
        }
      }
    }
}
