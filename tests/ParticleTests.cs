/*
 * These tests check the particle pool and the thinning of an older effect tier, both on a scene
 * built by Scene.Lay. The pool starts with 15 objects parked under the creator. Create moves one
 * of them to the active list and plays it at a point, and Deactivate sends it back. The second
 * test raises GameManager.Score to show that a tier is thinned only once touch has started play.
 */
using UnityEngine;
using Xunit;

public class ParticleTests
{
    [Fact]
    public void ParticleObjectPoolPlaysOneAtAPointAndTakesItBack()
    {
        ParticleObjectCreator creator = Scene.Lay().particleObjectCreator;
        Assert.Equal(15, creator.particleObjectQueue.Count);
        ParticleObject next = creator.particleObjectQueue.Peek();
        Assert.Same(creator.transform, next.transform.parent);

        creator.Create(new Vector2(3, 4));
        Assert.Equal(14, creator.particleObjectQueue.Count);
        Assert.Equal(new[] { next }, creator.particleObjectList);
        Assert.True(next.gameObject.activeSelf);
        Assert.Equal(new Vector3(3, 4, 0), next.ownTransform.position);
        Assert.All(next.ownParticleSystemList, particle => Assert.True(particle.isPlaying));

        next.Deactivate();
        Assert.Empty(creator.particleObjectList);
        Assert.Equal(15, creator.particleObjectQueue.Count);
        Assert.False(next.gameObject.activeSelf);
        Assert.All(next.ownParticleSystemList, particle => Assert.False(particle.isPlaying));

        // Sixteen calls on a 15-object pool empty the queue while the active list stays at 15, so
        // the extra call adds nothing.
        for (int i = 0; i < 16; i++)
        {
            creator.Create(new Vector2(0, 0));
        }
        Assert.Empty(creator.particleObjectQueue);
        Assert.Equal(15, creator.particleObjectList.Count);
    }

    [Fact]
    public void AnOlderTierIsThinnedOnceTheMagicPassesItInPlayOnly()
    {
        GameManager gameManager = Scene.Lay().gameManager;
        var fire = new MagicContentInfo(0, 100, MagicType.eFire);
        gameManager.SetMagic(fire, false);
        gameManager.Score = 30;
        // Without OnTouch, reaching score 30 leaves tier 2 unthinned.
        ParticleIncrease secondTier = gameManager.magicList[0].particleList[2].GetComponent<ParticleIncrease>();
        Assert.False(secondTier.isOptimized);

        // A fresh Lay gives a new GameManager, so no state carries over from the first half.
        gameManager = Scene.Lay().gameManager;
        gameManager.SetMagic(fire, false);
        gameManager.OnTouch();
        gameManager.Score = 20;
        ParticleSystem tier = gameManager.magicList[0].particleList[2];
        // At score 20 the tier still emits 11 per second; at 30 it drops to one particle and rate
        // 1.
        Assert.Equal(11, tier.emission.rateOverTime.constant);
        gameManager.Score = 30;
        Assert.True(tier.GetComponent<ParticleIncrease>().isOptimized);
        Assert.Equal(1, tier.main.maxParticles);
        Assert.Equal(1, tier.emission.rateOverTime.constant);
    }
}
