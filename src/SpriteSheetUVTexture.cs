/*
 * Shows one cell of a square sprite sheet by setting the shared material's texture scale and
 * offset every frame, in the editor too; frames count left to right from the top row.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SpriteSheetUVTexture : MonoBehaviour {
	public int frame = 0;
	public int spriteSheetDivision = 8;

	float spriteSheetUVUnit;
	Vector2 spriteSheetScale = Vector2.zero;
	Vector2 spriteSheetOffset = Vector2.zero;

	void Start() {
	}

	void Update () {
		spriteSheetUVUnit = 1.0f/spriteSheetDivision;
		spriteSheetScale.x = spriteSheetUVUnit;
		spriteSheetScale.y = spriteSheetScale.x;
		renderer.sharedMaterial.SetTextureScale("_MainTex", spriteSheetScale);

		spriteSheetOffset.x = frame % spriteSheetDivision * spriteSheetUVUnit;
		// Integer division picks the row; with 8 divisions, frame 10 gives an x of 0.25 and a y of
		// 0.75.
		spriteSheetOffset.y = 1.0f - spriteSheetUVUnit * (frame / spriteSheetDivision + 1);
		renderer.sharedMaterial.SetTextureOffset("_MainTex", spriteSheetOffset);
	}

	void SetFrame(int frameNumber) {
		frame = frameNumber;
	}
}
