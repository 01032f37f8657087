using Xunit;

public class SingletonTests
{
	class Counter : Singleton<Counter>
	{
		public int inits;
		public override void Init() { inits++; }
	}

	// DefAddr and defVer are read through Singleton<T>.instance by every Net* class: one object, set up once.
	[Fact]
	public void InstanceIsOneObjectInitialisedOnce()
	{
		Assert.Same(Singleton<Counter>.instance, Counter.instance);
		Assert.Equal(1, Counter.instance.inits);
	}
}
