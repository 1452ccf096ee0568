using Xunit;

namespace telriLix.Tests
{
    public class GetErrorMessageTests
    {
        [Fact]
        public void KnownCode_FillsThePlaceholder()
        {
            Assert.Equal("Target Folder </data/in>\n not found! Switching over to the parent folder.",
                telriLix.GetErrorMessage("veltevikScanner.0003", new string[] { "/data/in" }));
        }

        [Fact]
        public void UnknownCode_GivesDescriptionNotFound_EvenWithBraces()
        {
            Assert.Equal("Description Not Found  for Error <veltevikScanner.{9}>",
                telriLix.GetErrorMessage("veltevikScanner.{9}", null));
        }

        [Fact]
        public void MissingArguments_GiveTheUnfilledTemplateWithTheCode()
        {
            Assert.Equal("Not all argurments supplied to handle the \nErrorCode: veltevikScanner.0001\nErrorMessage: Parameter <{0}> not found.",
                telriLix.GetErrorMessage("veltevikScanner.0001", new string[0]));
        }
    }
}
