/*
 * DOTween extension methods that animate UI components: click-triggered punch-scale effects, and
 * show and close transitions that move and scale. Each returns its argument for chaining.
 */
using DG.Tweening;
using UnityEngine;

namespace Assets.Game.Util
{
	public static class EffectsUtil
	{
		public static T AddBtnPunchScale<T>(this T mono) where T : MonoBehaviour
		{
			// An existing UIEventTrigger gets the click handler directly; otherwise the handler
			// goes through AddTrigger.
			var uiMono = mono.GetComponent<UIEventTrigger>();
			if (uiMono != null){
				uiMono.onClick.Add(new EventDelegate(() =>
				{
					// Skips a new punch while the x scale is above 1.1.
					if (mono.transform.localScale.x>1.1f)
					{
						return;
					}
						// Punches by 0.1 per axis for 0.8 s with one vibration and elasticity 10.
						// When the tween is killed, the scale is reset to one unless the object
						// has been destroyed.
						mono.transform.DOPunchScale(new Vector3(0.1f, 0.1f, 0.1f), 0.8f, 1, 10f).OnKill(() =>
					{
						if (mono == null || mono.gameObject == null)
						{
							return;
						}
						mono.transform.localScale = Vector3.one;
					});
				}));
			}
			else {
				mono.AddTrigger(new EventDelegate(() =>
				{
					if (mono.transform.localScale.x > 1.1f)
					{
						return;
					}
					mono.transform.DOPunchScale(new Vector3(0.1f, 0.1f, 0.1f), 0.8f, 1, 10f).OnKill(() =>
					{
						if (mono == null || mono.gameObject == null)
						{
							return;
						}
						mono.transform.localScale = Vector3.one;
					});
				}));
			}
			
			return mono;
		}

		public static T DelBtnPunchScale<T>(this T mono) where T : MonoBehaviour
		{
			var uiMono = mono.GetComponent<UIEventTrigger>();
			if (uiMono != null)
			{

				uiMono.onClick.Add(new EventDelegate(() =>
				{
					// Mirror of the enlarge effect: a negative punch shrinks the object, and
					// clicks are skipped while the x scale is below 0.9.
					if (mono.transform.localScale.x < 0.9f)
					{
						return;
					}
					mono.transform.DOPunchScale(new Vector3(-0.1f, -0.1f, -0.1f), 0.8f, 1, 10f).OnKill(() =>
					{
						if (mono == null || mono.gameObject == null)
						{
							return;
						}
						mono.transform.localScale = Vector3.one;
					});
				}));
			}
			else {
				mono.AddTrigger(new EventDelegate(() =>
				{if (mono.transform.localScale.x < 0.9f)
					{
						return;
					}
					mono.transform.DOPunchScale(new Vector3(-0.1f, -0.1f, -0.1f), 0.8f, 1, 10f).OnKill(() =>
					{
						if (mono == null || mono.gameObject == null)
						{
							return;
						}
						mono.transform.localScale = Vector3.one;
					});
				}));
			}
			return mono;
		}

		public static T AddShowEffect<T>(this T mono, Vector2 fromPosition) where T : MonoBehaviour
		{
			// Starts at the given position with zero scale, then moves to the world origin and
			// grows to full size over 0.4 s.
			mono.gameObject.transform.position = fromPosition;
			mono.gameObject.transform.localScale = new Vector3(0,0,0);
			mono.gameObject.transform.DOMove(new Vector3(0, 0, 0), 0.4f, false);
			mono.gameObject.transform.DOScale(Vector3.one, 0.4f);
			return mono;
		}

		public static T AddCloseEffect<T>(this T mono, Vector2 toPosition) where T : MonoBehaviour
		{
			mono.gameObject.transform.DOMove(toPosition, 0.4f, false);
			// The object is deactivated only once the 0.4 s shrink completes.
			mono.gameObject.transform.DOScale(new Vector3(0, 0, 0), 0.4f).OnComplete(() =>
			{
				mono.gameObject.SetActive(false);
			});
			return mono;
		}
	}
}
