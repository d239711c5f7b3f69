/*
 * Builds objects in code the way a scene would hold them and runs frames, checking what each small
 * script does to its object, parts, light, material or level. Every frame is 1/30 s, so Wait(1) is
 * 30 frames.
 */
using UnityEngine;
using Xunit;

//the small scripts, on objects made as a scene holds them
public class ScriptTests {
	public ScriptTests () { Play.Reset (); }

	[Fact]
	public void MeshMergerSkinsTheChildrensMeshesIntoOne () {
		// Two children of three vertices each merge into one skinned mesh. The second part's
		// indices shift by 3 and its vertices are bound to bone 1.
		GameObject rock = new GameObject ("Rock");
		rock.AddComponent<MeshMerger> ();
		MeshRenderer[] parts = new MeshRenderer[2];
		for (int i = 0; i < 2; i++) {
			GameObject part = new GameObject ("Part" + i);
			part.transform.parent = rock.transform;
			Mesh mesh = new Mesh ();
			mesh.vertices = new Vector3[] { new Vector3 (i, 0, 0), Vector3.up, new Vector3 (0, 0, 1) };
			mesh.triangles = new int[] { 0, 1, 2 };
			part.AddComponent<MeshFilter> ().mesh = mesh;
			parts[i] = part.AddComponent<MeshRenderer> ();
			parts[i].material = new Material ();
		}
		Play.Frame ();
		SkinnedMeshRenderer skin = rock.GetComponent<SkinnedMeshRenderer> ();
		Assert.Equal (6, skin.sharedMesh.vertices.Length);
		// Vertex 3 is the second part's first vertex, at x = i = 1.
		Assert.Equal (1, skin.sharedMesh.vertices[3].x);
		Assert.Equal (new int[] { 0, 1, 2, 3, 4, 5 }, skin.sharedMesh.triangles);
		Assert.Equal (1, skin.sharedMesh.boneWeights[3].boneIndex0);
		Assert.Equal (new Transform[] { parts[0].transform, parts[1].transform }, skin.bones);
		// Child renderers are disabled and the first part's material is reused.
		Assert.False (parts[0].enabled || parts[1].enabled);
		Assert.Same (parts[0].material, skin.material);
	}

	[Fact]
	public void GoldTurnsAboutTheUpAxis () {
		csGold gold = new GameObject ("Gold").AddComponent<csGold> ();
		Play.Wait (1);
		// Five radians per second for one second is 5 × 57.29578 ≈ 286.48 degrees about y only.
		Assert.Equal (5 * 57.29578f, gold.transform.eulerAngles.y, 2);
		Assert.Equal (0, gold.transform.eulerAngles.x);
	}

	[Fact]
	public void LightGlowsUpToTheMaxThenDownToTheMin () {
		GameObject lamp = new GameObject ("Lamp");
		Light light = lamp.AddComponent<Light> ();
		lightGlowing glow = lamp.AddComponent<lightGlowing> ();
		glow.dumping = 3;
		glow.maxIntencity = 2;
		glow.minIntencity = 0.5f;
		// Both waits stop after at most 4000 frames, so a light that never reaches a bound fails
		// the assert.
		Play.Until (() => light.intensity >= 1.75f);
		Assert.InRange (light.intensity, 1.75f, 1.8f);
		Play.Until (() => light.intensity <= 0.7f);
		Assert.InRange (light.intensity, 0.5f, 0.7f);
	}

	[Fact]
	public void WaterMovesItsTextureEachFrame () {
		GameObject pool = new GameObject ("Water");
		pool.AddComponent<MeshRenderer> ().material = new Material ();
		pool.AddComponent<water> ().speedDirection = new Vector2 (0.1f, -0.2f);
		Play.Frame ();
		Play.Frame ();
		// The offset moves by speedDirection each frame, not each second: 2 × (0.1, −0.2) = (0.2,
		// −0.4).
		Assert.Equal (0.2f, pool.renderer.material.mainTextureOffset.x, 4);
		Assert.Equal (-0.4f, pool.renderer.material.mainTextureOffset.y, 4);
	}

	[Fact]
	public void DestroyRemovesItsObjectAfterHalfASecond () {
		new GameObject ("Spark").AddComponent<destroy> ();
		// At 12 frames the object remains, and by 18 frames, 0.6 s, it is gone.
		Play.Wait (0.4f);
		Assert.Contains ("Spark", Engine.ActiveNames ());
		Play.Wait (0.2f);
		Assert.DoesNotContain ("Spark", Engine.ActiveNames ());
	}

	[Fact]
	public void TimeSinceStartFollowsTheClock () {
		new GameObject ("Clock").AddComponent<timeSinceStart> ();
		Play.Wait (1);
		// 30 frames of 1/30 s put Time.time near 1.
		Assert.Equal (Time.time, timeSinceStart.SinceTime);
		Assert.InRange (Time.time, 0.9f, 1.1f);
	}

	[Fact]
	public void SingletonKeepsTheFirstCopyAcrossLevels () {
		Engine.Register ("one", () => new GameObject ("Keeper").AddComponent<MySingleton> ());
		Engine.Register ("two", () => new GameObject ("Keeper").AddComponent<MySingleton> ());
		Play.Load ("one");
		GameObject first = GameObject.Find ("Keeper");
		Application.LoadLevel ("two");
		// The level switch shows only after frames run; once it has, only the first Keeper remains
		// as the instance.
		Play.Frame ();
		Play.Frame ();
		Assert.Equal ("two", Application.loadedLevelName);
		Assert.Equal (new string[] { "Keeper" }, Engine.ActiveNames ());
		Assert.Same (first.GetComponent<MySingleton> (), MySingleton.Instance);
	}
}
