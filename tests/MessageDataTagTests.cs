namespace torneTec.Common.MessageHandler.Tests
{
    using System;
    using Xunit;

    public class MessageDataTagTests
    {
        private static readonly Guid Job = Guid.NewGuid();

        [Fact]
        public void TagsAreEqualOnSameIdentifierAndData()
        {
            Assert.Equal(new MessageDataTag<int>(5, Job), new MessageDataTag<int>(5, Job));
            Assert.NotEqual(new MessageDataTag<int>(5, Job), new MessageDataTag<int>(5, Guid.NewGuid()));
            Assert.NotEqual(new MessageDataTag<int>(5, Job), new MessageDataTag<int>(6, Job));
        }

        [Theory]
        [InlineData(3, 5, -1)]
        [InlineData(5, 5, 0)]
        [InlineData(7, 5, 1)]
        public void CompareToOrdersDataOfSameIdentifier(int data, int other, int expected)
        {
            Assert.Equal(expected, Math.Sign(new MessageDataTag<int>(data, Job).CompareTo(new MessageDataTag<int>(other, Job))));
        }

        [Fact]
        public void CompareToAnotherIdentifierIsMinusOne()
        {
            Assert.Equal(-1, new MessageDataTag<int>(7, Job).CompareTo(new MessageDataTag<int>(5, Guid.NewGuid())));
        }

        [Fact]
        public void ComWrapperIsEmptyUntilSetTag()
        {
            var com = new ComMessageDataTag();
            IMessageDataTag tag = com;

            Assert.Null(com.Data);
            Assert.Equal(Guid.Empty, com.Identifier);
            Assert.Equal(-1, tag.CompareTo(new MessageDataTag<int>(5, Job)));

            com.SetTag(5, Job);

            Assert.Equal(5, com.Data);
            Assert.Equal(Job, com.Identifier);
            Assert.Equal(0, tag.CompareTo(new MessageDataTag<int>(5, Job)));
            Assert.Equal(new MessageDataTag<int>(5, Job), tag);
        }
    }
}
