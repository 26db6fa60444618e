/*
 * Runs the loader against the test folder, which has no DataX folder, and checks the error it
 * returns and the empty dictionary it leaves.
 */
using System;
using Xunit;

namespace TextMagic.Tests
{
	public class StartTests
	{
		[Fact]
		public void Loader_StopsAtTheFirstMissingDataFileAndTheDictionariesStillAnswer()
		{	string root = TestFolder.Root, message;
			using (var f = new Form2()) message = f.LoadData();
			// The first data file read after the history is the character dictionary's, named from
			// TestFolder's xhzd_38 head.
			Assert.Equal("NOT FOUND " + root + "/DataX/xhzd_3801.jsonx", message);
			Assert.Equal(0, ZidianHelper.BlocksNumber());
			Assert.Contains("查到 0 个字", ZidianHelper.Execute("字", false));
		}
	}
}
