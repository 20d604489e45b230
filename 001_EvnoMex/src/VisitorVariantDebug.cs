/*
 * Previews a visitor look from inspector fields in the editor and in play mode. It reuses the
 * renderer and accessories of a VisitorVariant on the same object. Every Update repeats the
 * blendshape, atlas offset and accessory steps, so the preview follows field edits.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class VisitorVariantDebug : MonoBehaviour {
    public int textureIndex;
    public Vector2 CellSize = new Vector2(200.0f, 200.0f);
    public Vector2 cellUnit;
	public float TextureSize = 1024f;
    public int cellsPerRow;
	public List<string> validAccessories;
	public float blendshapeValue;
	
	private SkinnedMeshRenderer meshRenderer;
	private MeshRenderer[] accessories;

    public int MaxVariations { get; set; }
    private void Awake() {
		// With the default 1024, cellUnit is about (0.195, 0.195) and cellsPerRow is floor(5.12) =
		// 5.
		this.cellUnit = CellSize / TextureSize;
        this.cellsPerRow = Mathf.FloorToInt(TextureSize / CellSize.x);

		VisitorVariant visitor = this.GetComponent<VisitorVariant>();
		// Without a VisitorVariant, both references stay null.
		if (visitor != null) {
			this.meshRenderer = visitor.meshRenderer;
			this.accessories = visitor.accessories;
		}
    }

    private void Start () {
	}

	private void Update() {
		this.SetupVisitor();
	}
	
	private void SetupVisitor() {
		int row = textureIndex / cellsPerRow;
        int col = textureIndex % cellsPerRow;

        Vector2 offset = new Vector2(row * this.cellUnit.x, 1f - col * this.cellUnit.y);
		
		this.meshRenderer.SetBlendShapeWeight(0, this.blendshapeValue);
        this.meshRenderer.material.mainTextureOffset = offset;

		// disable all accessories and cheack which ones are valid for this visotor
		foreach(MeshRenderer att in this.accessories) {
			att.gameObject.SetActive(false);
		}
		
		// choose accessory for this visitor if available
		if ((accessories.Length > 0) && (this.validAccessories != null) && (this.validAccessories.Count > 0)) {
			// This pick runs every frame, so with several valid names the visible accessory can
			// change each frame.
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
