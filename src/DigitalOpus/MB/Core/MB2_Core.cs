using UnityEngine;

namespace DigitalOpus.MB.Core {
	/** How UV2 unwrapping algorithm should operate on the meshes.*/
	public enum MB2_LightmapOptions{
		/** Don't modify lightmap UVs. Don't copy them to result mesh. */
		preserve_current_lightmapping,
		/** Don't modify lightmap UVs. Don't copy them to result mesh. Output object does not need to be lightmapped.*/
		ignore_UV2,
		/** Don't modify lightmap UVs. Copy them unchanged to the resulting mesh. */
		copy_UV2_unchanged,
		/** Generates new UV2's for the combined mesh. */
		generate_new_UV2_layout,
	};

	/** Options for where to place the combined mesh*/
	public enum MB2_OutputOptions{
		/** combined mesh will be baked into a SceneObject or DynamicObject*/
		bakeIntoSceneObject,
		/**  combined mesh will be baked into the same gameObject as the MeshBaker*/
		bakeMeshAssetsInPlace,
		/**  combined mesh will be baked into a prefab*/
		bakeIntoPrefab
	};

	/**Specifies collection of objects to be combined should include only prefabs, only scene objects, or both. */
	public enum MB_ObjsToCombineTypes {
		/// <summary>
		/// Unity stores enum fields by their int value, so reordering these members changes what
		/// saved settings mean.
		/// </summary>
		prefabOnly, 		//only prefabs in the OBJsToCombine will be included
		sceneObjOnly,		//only scene objects in the OBJsToCombine will be included
		dontCare			//both prefabs and scene objects in the OBJsToCombine will be included. 
	};

	/** Which renderer in the source object will be used*/
	public enum MB_RenderType {meshRenderer, skinnedMeshRenderer};

	/** Where to place the combined mesh*/
	public enum MB_OutputOptions {
		/** combined mesh will be baked into a prefab*/
		bakeIntoPrefab, 
		/** combined mesh is placed in this scene*/
		bakeMeshsInPlace, 
		/** Source meshes are not combined, only source textures are combined into atlases.*/
		bakeTextureAtlasesOnly, 
		/** combined mesh will be baked into a new GameObject in the scene*/
		bakeIntoSceneObject
	};

	/** How much is logged*/
	public enum MB2_LogLevel {
		/// <summary>
		/// Members run from least to most output, none = 0 up to trace = 5, so comparing the int
		/// values orders them by verbosity.
		/// </summary>
		none, 	/** No messages */
		error, 	/** Show errors only */
		warn, 	/** Show warnings and errors only */
		info, 	/** Show info, warnings and errors */
		debug,  /** Messages for debugging the MeshBaker */
		trace   /** Shows a trace log*/
	}

	/** How thoroughly the input data is validated*/
	public enum MB2_ValidationLevel {
		/// <summary>
		/// Ordered from least to most checking, none = 0 up to robust = 2. Robust runs every quick
		/// check and adds more.
		/// </summary>
		none,	/** Will not valid the input data. Assumes user has set up all materials and settings correctly.*/
		quick,  /** Setting UVs, Materials and Textures will be validated*/
		robust  /** Everything in quick, plus will test UVs are non-tiling and check that textures can be read*/
	}
	
	/** Encapsultes a method for updating progress*/
	public delegate void ProgressUpdateDelegate(string msg, float progress); 

	/** Algorithm used to pack textures into atlases.*/
	public enum MB2_PackingAlgorithmEnum {
		/// <summary>
		/// UnitysPackTextures is 0, so an unset field selects it.
		/// </summary>
		UnitysPackTextures, MeshBakerTexturePacker
	};
}
