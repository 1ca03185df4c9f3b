/*
 * Holds a static table of 50 names in pagestr, indexed 0 to 49; the behaviour's Start and Update
 * do nothing.
 */
using UnityEngine;

public class LevelPage : MonoBehaviour {
	/// <summary>
	/// Static, so it is read as LevelPage.pagestr without an instance; an index of 50 or more
	/// throws.
	/// </summary>
	public static string[] pagestr = new string[]{"Atom",
		"Cell",
		"Seed",
		"Sprout",
		"Root",
		"Saplings",
		"Leaf",
		"Petal",
		"Bud",
		"Inflorescence",
		"Rose",
		"Tulip",
		"Lily",
		"Sunflower",
		"Daisy",
		"Bush",
		"Poplar",
		"Pine",
		"Willow",
		"Maple",
		"Taxad",
		"Cypress",
		"Bamboo",
		"Oak",
		"CoCo",
		"Grass",
		"Babysbreath",
		"Peony",
		"Cactus",
		"Carnation",
		"Violet",
		"Aloe",
		"Mimosa",
		"Ginkgo",
		"Lotus",
		"Coral",
		"Algae",
		"Kelp",
		"Crops",
		"River",
		"Sea",
		"Desert",
		"Sky",
		"Mountain",
		"Manor",
		"Forest",
		"School",
		"City",
		"Tropic",
		"Country"};// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
