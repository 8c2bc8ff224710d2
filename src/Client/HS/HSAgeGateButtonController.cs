/*
 * A single date-picker entry in the age gate. HSAgeGateController clones it and sets its text, its
 * ButtonType, the three shared selected-date Text fields and itself as the controller. A click
 * copies the button's text into the matching selected field and rebuilds the day list when the
 * month changes. It then hides the lists and enables Play only when month, day and year are all
 * something other than "-".
 */
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.HS
{
    public class HSAgeGateButtonController : HSMonoBehaviour
    {
      /// <summary>
      /// Set by HSAgeGateController right after cloning, so it is hidden from the inspector.
      /// </summary>
      [HideInInspector] public ButtonTypes ButtonType;
      public enum ButtonTypes { MonthButton = 1, DayButton = 2, YearButton = 3 }
      [SerializeField] Text ButtonText;
      /// <summary>
      /// Stays null until SetSelectedDateReferences runs, and OnDateButtonClick dereferences all
      /// three, so the controller must call it before any click.
      /// </summary>
      Text selectedMonth = null;
      Text selectedDay = null;
      Text selectedYear = null;
      HSAgeGateController AgeGateController = null;

      public void SetButtonText(string content)
      {
        ButtonText.text = content;
      }

      public string GetButtonText()
      {
        return ButtonText.text;
      }

      public void SetSelectedDateReferences(Text month, Text day, Text year)
      {
        selectedMonth = month;
        selectedDay = day;
        selectedYear = year;
      }

      public void SetAgeGateController(HSAgeGateController controller)
      {
        AgeGateController = controller;
      }

      public void OnDateButtonClick()
      {
        switch (ButtonType)
        {
          case ButtonTypes.MonthButton:
            selectedMonth.text = GetButtonText();
            // Month texts are the two-digit "01".."12" the controller creates. February always
            // offers 29 days; VerifyDate later rejects the 29th in non-leap years. A chosen day
            // the new month lacks is reset: for example, day "31" followed by month "04" sets the
            // day back to "-".
            switch (selectedMonth.text)
            {

              case "01":
              case "03":
              case "05":
              case "07":
              case "08":
              case "10":
              case "12":
                AgeGateController.generateDaysButtonList(31);
                break;

              case "04":
              case "06":
              case "09":
              case "11":
                AgeGateController.generateDaysButtonList(30);
                if (string.Compare(selectedDay.text, "31") == 0)
                {
                  selectedDay.text = "-";
                }
                break;

              case "02":
                AgeGateController.generateDaysButtonList(29);
                if (string.Compare(selectedDay.text, "31") == 0 || string.Compare(selectedDay.text, "30") == 0)
                {
                  selectedDay.text = "-";
                }
                break;
            }
            break;
          case ButtonTypes.DayButton:
            selectedDay.text = GetButtonText();
            break;
          case ButtonTypes.YearButton:
            selectedYear.text = GetButtonText();
            break;
        }

        // Runs for every button type. Play is enabled only while no field shows "-", which
        // VerifyDate depends on to parse all three texts.
        AgeGateController.HideLists();
        if (string.Compare(selectedMonth.text, "-") != 0 && string.Compare(selectedDay.text, "-") != 0 && string.Compare(selectedYear.text, "-") != 0)
        {
          AgeGateController.SetPlayButtonActive(true);
        }
        else
        {
          AgeGateController.SetPlayButtonActive(false);
        }
      }
    }
}
