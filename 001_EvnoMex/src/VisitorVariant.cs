/*
 * Gives a visitor model one look from a config: a cell of a grid texture atlas, a blendshape
 * weight and at most one random head accessory. Awake works out the grid geometry, so
 * SetVisitorConfig must come after it. SetVisitorConfig clamps the texture id, sets the blendshape
 * and runs SetupVisitor. SetupVisitor offsets the main texture, and any chosen accessory's
 * texture, to that same cell.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class VisitorVariant : MonoBehaviour {
	private const float TextureSize = 1000f;
    private Vector2 CellSize = new Vector2(200.0f, 200.0f);
    public SkinnedMeshRenderer meshRenderer;
	public MeshRenderer[] accessories;
	
	private Vector2 cellUnit;
    private int cellsPerRow;
	private int textureIndex;
	private List<string> validAccessories;

	private float blendshapeValue;

    public int MaxVariations { get; set; }
    private void Awake() {
        this.MaxVariations = 25;
		// With 200-unit cells in a 1000 texture, cellUnit is (0.2, 0.2) and cellsPerRow is 5,
		// giving 25 cells.
		this.cellUnit = CellSize / TextureSize;
        this.cellsPerRow = Mathf.FloorToInt(TextureSize / CellSize.x);
    }

    private void Start () {
	}

	public void SetVisitorConfig(PBConfig.VisitorConfig config) {
		this.validAccessories = config.HeadAccessories;
		// For example, TextureId 30 becomes 24 and -3 becomes 0.
		this.textureIndex = Mathf.Clamp(config.TextureId, 0, this.MaxVariations - 1);
        this.meshRenderer.SetBlendShapeWeight(0, config.BlendshapeValue);
		this.SetupVisitor();		
	}
	
	private void SetupVisitor() {
		// change the name of this visitor to mark it as a unique piece
		this.gameObject.name += "_" + this.textureIndex.ToString();

		int row = textureIndex / cellsPerRow;
        int col = textureIndex % cellsPerRow;

        // Row drives x and column drives y; index 7 gives row 1, col 2, offset (0.2, 0.6).
        Vector2 offset = new Vector2(row * this.cellUnit.x, 1f - col * this.cellUnit.y);
        this.meshRenderer.material.mainTextureOffset = offset;

		// disable all accessories and cheack which ones are valid for this visotor
		foreach(MeshRenderer att in this.accessories) {
			att.gameObject.SetActive(false);
		}
		
		// choose accessory for this visitor if available
		if ((accessories.Length > 0) && (this.validAccessories != null) && (this.validAccessories.Count > 0)) {
			// A name with no matching accessory object leaves every accessory hidden.
			int index = UnityEngine.Random.Range(0, this.validAccessories.Count);
			string accessoryName = this.validAccessories[index];
			
			foreach(MeshRenderer att in accessories) {
				if (accessoryName.Equals(att.gameObject.name)) {
					att.material.mainTextureOffset = offset;
					att.gameObject.SetActive(true);
					break;
				}
			}
		}
	}
}
