/*
 * Combines several meshes into one skinned mesh on this object. Each source mesh becomes one bone
 * whose transform places its vertices, so the pieces keep following their own objects while being
 * drawn by a single renderer. When no filters are assigned, all child MeshFilters are used. The
 * first pass sizes the combined arrays, the second copies data into them, and each source
 * MeshRenderer is disabled once its mesh is copied.
 */
using UnityEngine;

public class MeshMerger : MonoBehaviour
{
		public MeshFilter[] meshFilters;
	  	public Material material;
	   
	
		void Start ()
		{
		
				if (meshFilters.Length == 0) { 
						Component[] filters = GetComponentsInChildren (typeof(MeshFilter));
						meshFilters = new MeshFilter[filters.Length];
						int i = 0;
			foreach (Component filter in filters) {
								meshFilters [i++] = (MeshFilter)filter;
						}
				}
		
				int totalVertCount = 0;
				int totalNormalCount = 0;
				int totalIndiceCount = 0;
				int totalUVCount = 0;
		
				foreach (MeshFilter meshFilter in meshFilters) {
						totalVertCount += meshFilter.mesh.vertices.Length;
						totalNormalCount += meshFilter.mesh.normals.Length;
						totalIndiceCount += meshFilter.mesh.triangles.Length;
						totalUVCount += meshFilter.mesh.uv.Length;
						// When no material is assigned, the first source's material is taken.
						if (material == null)
								material = meshFilter.gameObject.renderer.material;
				}
		
				Vector3[] vertexArray = new Vector3[totalVertCount];
				Vector3[] normalArray = new Vector3[totalNormalCount];
				Transform[] bonesArray = new Transform[meshFilters.Length];
				Matrix4x4[] bindPoseArray = new Matrix4x4[meshFilters.Length];
				BoneWeight[] boneWeightArray =  new BoneWeight[totalVertCount];
				int[] indiceArray = new int[totalIndiceCount];
		Vector2[] UVArray = new Vector2[totalUVCount];
		
				int normalCount = 0;
				int indiceCount = 0;
				int indiceIndex = 0;
				int uvCount = 0;
				int bonesCount = 0;
		
				// indiceCount also serves as the running vertex offset. Triangles are copied
				// before this mesh's vertices, so each index is shifted by the number of vertices
				// already copied. For example, after a 24-vertex mesh, the next mesh's index 0 is
				// stored as 24.
				foreach (MeshFilter meshFilter in meshFilters) {
						foreach (int indice in meshFilter.mesh.triangles) {
								indiceArray [indiceIndex++] = indice + indiceCount;
						}
			
						bonesArray [bonesCount] = meshFilter.transform;
						// An identity bind pose, with full weight on a single bone, places each
						// vertex by its source object's transform.
						bindPoseArray [bonesCount] = Matrix4x4.identity;
			
						foreach (Vector3 vec in meshFilter.mesh.vertices) {
								boneWeightArray [indiceCount].weight0 = 1.0f;
								boneWeightArray [indiceCount].boneIndex0 = bonesCount;
								vertexArray [indiceCount++] = vec;
						}
			
						foreach (Vector3 vec in meshFilter.mesh.normals) {
								normalArray [normalCount++] = vec;
						}
			
						foreach (Vector2 vec in meshFilter.mesh.uv) {
								UVArray [uvCount++] = vec;
						}
			
						bonesCount++;
			
						MeshRenderer oldRender = meshFilter.gameObject.GetComponent<MeshRenderer> ();
						if (oldRender)
								oldRender.enabled = false;
				}
		
				// Vertices are assigned before triangles because Unity checks triangle indices
				// against the mesh's current vertex count.
				Mesh newMesh = new Mesh ();
				newMesh.name = gameObject.name;
				newMesh.vertices = vertexArray;
				newMesh.normals = normalArray;
				newMesh.boneWeights = boneWeightArray;
				newMesh.uv = UVArray;
				newMesh.triangles = indiceArray;
				newMesh.bindposes = bindPoseArray;
		
				SkinnedMeshRenderer newRenderer = gameObject.AddComponent<SkinnedMeshRenderer> ();
				newRenderer.sharedMesh = newMesh;
				newRenderer.bones = bonesArray;
				
				renderer.material = material;
}
}
