/*
 * Checks the preference helper by writing through setters and reading back through getters under
 * other names, which shows each pair shares one stored key; a grade whose last mission was never
 * set reads 0. It also checks how seconds are formatted as minutes and seconds.
 */
using UnityEngine;
using Xunit;

public class PlayerPrefsHelperAndTimeFormateTests : EngineTest
{
    [Fact]
    public void PairsUnderTwoNamesShareOneKey()
    {
        PlayerPrefsHelper.setSpecialOffers(true);
        PlayerPrefsHelper.setRemoveAdsOffers(true);
        PlayerPrefsHelper.setSwipeTutorialVisit(true);
        PlayerPrefsHelper.setGrade1LastMission(5);
        PlayerPrefsHelper.setGrade5LastMission(3);
        Assert.True(PlayerPrefsHelper.getSpecialOffer());
        Assert.True(PlayerPrefsHelper.getRemoveAdsOffer());
        Assert.True(PlayerPrefsHelper.getIsSwipeTurorialVisit());
        Assert.Equal(5, PlayerPrefsHelper.getLastMissionPlayedGrade1());
        Assert.Equal(3, PlayerPrefsHelper.getLastMissionPlayedGrade5());
        Assert.Equal(0, PlayerPrefsHelper.getLastMissionPlayedGrade2());
    }

    [Theory]
    [InlineData(-0.4f, "0:00")]
    [InlineData(-75f, "0:00")]
    [InlineData(3725.9f, "62:05")]
    public void TimeFormateShowsMinutesAndSeconds(float seconds, string text)
    {
        // Negative times show 0:00. 3725.9 s is 62 minutes and 5.9 s, shown as 62:05, so the
        // fraction is dropped rather than rounded up.
        Assert.Equal(text, TimeFormate.secToMinute(seconds));
    }
}
