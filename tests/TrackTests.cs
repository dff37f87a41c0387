/*
 * Checks track generation: how many platform pieces exist and how they join end to end, how
 * passing a DestroyPoint swaps pieces, how often turn pieces appear, and when the tutorial turn is
 * placed. Pieces are found by scanning the host's active cloned objects.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class TrackTests : GameTest
{
	static List<GameObject> Named(string prefix)
	{
		var found = new List<GameObject>();
		foreach (GameObject go in Host.Objects)
		{
			if (go.active && go.name.StartsWith(prefix) && go.name.EndsWith("(Clone)")) found.Add(go);
		}
		return found;
	}

	static List<GameObject> Pieces()
	{
		List<GameObject> pieces = Named("");
		// A piece is any active clone with a DestroyPoint child; the empty prefix makes Named
		// match every clone.
		pieces.RemoveAll(go => go.transform.FindChild("DestroyPoint") == null);
		return pieces;
	}

	[Fact]
	public void SixJoinedPiecesAndEachDestroyPointAddsOneAndRemovesThePassedOne()
	{
		Play();
		List<GameObject> pieces = Pieces();
		Assert.Equal(6, pieces.Count);
		Assert.Equal(-22.5f, pieces[0].transform.position.z, 3);
		// The last piece must start at the JoinPoint of the piece before it.
		Assert.Equal(pieces[4].transform.FindChild("JoinPoint").position.z, pieces[5].transform.position.z, 3);
		Assert.Equal(6, Get<PoolingScript>("GameManager").GetPatternOccurence);
		Run("leave Obstacles");
		Assert.Equal(5, Named("Pattern").Count);
		Run("leave DestroyPoint", "wait 2");
		List<GameObject> after = Pieces();
		Assert.Equal(6, after.Count);
		Assert.DoesNotContain(pieces[0], after);
		Assert.Equal(pieces[5].transform.FindChild("JoinPoint").position.z, after[5].transform.position.z, 3);
		Assert.Equal(6, Named("Pattern").Count);
		Assert.Equal(7, Get<PoolingScript>("GameManager").GetPatternOccurence);
	}

	[Fact]
	public void TurnPiecesComeLessOftenAfterMoreTurnDeathsAndThePieceAfterANewPieceStaysClear()
	{
		PlayerPrefs.SetInt("Tutorial", 1);
		PlayerPrefs.SetInt("Turn", 6);
		Menu();
		InstantiationScript track = Get<InstantiationScript>("GameManager");
		// With Turn at 6, no NewTurn piece may appear before platform 55, and the next join must
		// make one.
		while (track.platformNo < 55)
		{
			Assert.Empty(Named("NewTurn"));
			track.CreatePlatformJoin();
		}
		track.CreatePlatformJoin();
		Assert.StartsWith("NewTurn", track.lastPlatform.name);
		Run("wait 0.1");
		int placed = Get<PoolingScript>("GameManager").GetPatternOccurence;
		track.CreatePlatformJoin();
		Run("wait 0.1");
		// The join right after a NewTurn piece places no new pattern, so the count stays the same.
		Assert.Equal(placed, Get<PoolingScript>("GameManager").GetPatternOccurence);

		Host.Reset();
		PlayerPrefs.SetInt("Tutorial", 1);
		Menu();
		track = Get<InstantiationScript>("GameManager");
		while (track.platformNo < 40 && Named("NewTurn").Count == 0) track.CreatePlatformJoin();
		// Without the Turn pref, the first turn comes between platforms 36 and 39.
		Assert.InRange(track.platformNo, 36, 39);
	}

	[Fact]
	public void TheEighteenthPatternBringsTheTutorialTurnOnce()
	{
		Play();
		PoolingScript pooling = Get<PoolingScript>("GameManager");
		while (pooling.GetPatternOccurence < 18) Run("leave DestroyPoint", "wait 0.1");
		Assert.Empty(Named("TutorialArrow"));
		// Four more DestroyPoint passes bring exactly one arrow and one turn, and set the Tutorial
		// pref to 1.
		for (int i = 0; i < 4; i++) Run("leave DestroyPoint", "wait 0.1");
		Assert.Single(Named("TutorialArrow"));
		Assert.Single(Named("NewTurn"));
		Assert.Equal(1, PlayerPrefs.GetInt("Tutorial"));
		Assert.False(pooling.tutorialEnabled);
	}
}
