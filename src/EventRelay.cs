/*
 * Static event hub: any component calls eventRelay to send a game state, with itself as sender, to
 * every OnEventAction subscriber.
 */
using UnityEngine;

public class EventRelay : MonoBehaviour {
    public enum GameState
    {
        LeveFailed,
        LevelComplete,

   }

    public delegate void EventAction(GameState state, MonoBehaviour Sender);
    public static event EventAction OnEventAction;
    public static void eventRelay(GameState state, MonoBehaviour sender) {
       OnEventAction(state,sender);
   }
}
