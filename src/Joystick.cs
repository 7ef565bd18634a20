using UnityEngine;

// Экранный джойстик. zone - область касания в долях экрана (0..1, начало внизу слева, как у touch),
// сдвинутая вправо на transform.position.x ширин экрана: Menu прячет джойстик, ставя x = 100.
public class Joystick : MonoBehaviour {
	public Vector2 position; //отклонение стика по осям, от -1 до 1
	public Rect zone;

	void Update () {
		position = Vector2.zero;
		for (int i = 0; i < Input.touchCount; ++i) {
			Touch touch = Input.GetTouch(i);
			Vector2 point = new Vector2(touch.position.x / Screen.width - transform.position.x, touch.position.y / Screen.height);
			if (zone.Contains(point)) {
				position = new Vector2(Mathf.Clamp((point.x - zone.center.x) / (zone.width / 2), -1, 1),
					Mathf.Clamp((point.y - zone.center.y) / (zone.height / 2), -1, 1));
			}
		}
	}
}
