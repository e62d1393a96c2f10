using UnityEngine;
using Xunit;

// The stand-in's state is static, as Unity's is: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DoorTests
{
    [Fact]
    public void PadlockedDoorOpensOnceItsPadlockTakesItsKey()
    {
        Engine.Clear();
        var drop = new GameObject("OpenPadlock");
        var padlock = new GameObject("Padlock").AddComponent<Candado>();
        padlock.keyName = "Key";
        padlock.drop = drop;
        padlock.transform.position = new Vector3(2, 1, 0);
        var padlockSound = padlock.gameObject.AddComponent<AudioSource>();
        var door = new GameObject("Door").AddComponent<Door>();
        var doorSound = door.gameObject.AddComponent<AudioSource>();
        door.padlock = padlock;

        door.Abrir();
        Assert.False(door.open);
        Assert.Equal(1, padlockSound.plays);

        padlock.Abrir("Key");
        Assert.True(padlock == null);
        Assert.Equal(new Vector3(2, 1, 0), GameObject.Find("OpenPadlock(Clone)").transform.position);
        door.Abrir();
        Assert.True(door.open);
        Assert.Equal(1, doorSound.plays);
    }
}
