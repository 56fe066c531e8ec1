/*
 * Fades the sky material's color toward one of four preset colors. ChangeColor records the present
 * color and the target and resets offset to 0, and Update lerps between them until offset reaches
 * 1.
 */
using UnityEngine;

public class SkyControl : MonoBehaviour
{
		
		public Color intro;
		public Color normal;
		public Color hard;
		public Color gameover;
		public float speed;
	
		private float offset = 0;
		private Color targetColor;
		private Color currentColor;
		private SkyType currentType = SkyType.Intro;
		public Material skyMaterial;

		public enum SkyType
		{
			Intro,
			Normal,
			Hard,
			GameOver
		}
		
		void Awake ()
		{
				Kernel.skyControl = this;
		}
		
		void Start ()
		{
				currentType = SkyType.Intro;
				currentColor = intro;
				// Starting offset at 1 keeps Update idle until the first ChangeColor.
				offset = 1;
				skyMaterial.color = intro;
		}

		public void ChangeColor (SkyType skyType)
		{
				currentColor = skyMaterial.color;
				offset = 0;
				switch (skyType) {
				case SkyType.Intro:
						targetColor = intro;
						break;
				case SkyType.Normal:
						targetColor = normal;
						break;
				case SkyType.Hard:
						targetColor = hard;
						break;
				case SkyType.GameOver:
						targetColor = gameover;
						break;
				}
		}
	
		void Update ()
		{
				if (offset >= 1)
						return;
			
				if (currentColor != targetColor) {
						// With speed 2, offset rises 2 per second, so the fade takes about half a
						// second.
						offset += Time.deltaTime * speed;
						skyMaterial.color = Color.Lerp (currentColor, targetColor, offset);
				}
		}


}
