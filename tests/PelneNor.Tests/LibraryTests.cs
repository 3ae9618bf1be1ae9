using PelneNor;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PelneNor.Tests
{
	public class LibraryTests
	{
		[Fact]
		public void ExDateTimeParsesAndFormats()
		{
			Assert.Equal("2000-01-01T12:00:00", ExDateTime.Parse("2000-01-01T12:00:00").ToString("s"));
		}
	}
}
