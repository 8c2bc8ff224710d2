/*
 * Holds the index of the viewed challenge board in a single public int field, viewedBoard.
 */
using UnityEngine;

namespace RENNOTIA.Client.HS
{
    public class HSChallengeBoardSwitchedEvent : HSMonoBehaviour {
        public int viewedBoard;
    }
}
