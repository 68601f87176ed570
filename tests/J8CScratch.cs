using System;
using Xunit;
public class J8CScratch
{
	[Fact]
	public void Seq()
	{
		new ResultTests().AWonChallengeLevelPaysItsCoinsWithoutBonusAndSavesItsTicket();
		try { new ChallengeTests().TheCookOffPopupShowsTheBuyInAndParticipatingPaysIt(); }
		catch (Exception e) { System.IO.File.WriteAllText("/tmp/J8C-seq.txt", e.Message); throw; }
	}
}
