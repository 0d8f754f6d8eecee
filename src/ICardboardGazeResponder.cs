using UnityEngine;

/// <summary>
/// Defines a listener for gaze events.  Add implementations of this interface to Objects tagged
/// with an appropriate Layer (eg Cardboard_UI).
/// </summary>
public interface ICardboardGazeResponder {
  /// <summary>
  /// Indicates that the user has just gazed at this object.
  /// </summary>
  void OnGazeEnter();

  /// <summary>
  /// Indicates that the user has just gazed away from this object.
  /// </summary>
  void OnGazeExit();

  /// <summary>
  /// Called when the user is looking on this object and a trigger event is sent (eg, because the
  /// user pressed the magnet or presses a screen).
  /// </summary>
  void OnGazeTrigger();
}
