/*
 * Checks that PortInfo keeps its CommunicationProperty as text in PropertyValue, through
 * CommSimpleFactory, and reads that text back as the port's CommType.
 */
using JALRERIX.Entity;
using JALRERIX.Infrastructure.Communication;
using Xunit;

namespace JALRERIX.Entity.Tests
{
    public class PortTests
    {
        [Fact]
        public void CommunicationPropertyRoundTripsThroughPropertyValue()
        {
            PortInfo port = new PortInfo { CommType = CommType.Tcp };
            port.CommunicationProperty = new CommunicationProperty { CommType = CommType.Tcp };
            // The serialized text is expected to contain the enum name Tcp.
            Assert.Contains("Tcp", port.PropertyValue);

            PortInfo loaded = new PortInfo { CommType = CommType.Tcp, PropertyValue = port.PropertyValue };
            Assert.Equal(CommType.Tcp, loaded.CommunicationProperty.CommType);
            Assert.Equal(port.PropertyValue, CommSimpleFactory.CommunicationPropertyTostring(loaded.CommunicationProperty, CommType.Tcp));

            string text = port.PropertyValue;
            port.CommunicationProperty = new CommunicationProperty { CommType = CommType.Serial };
            // A property whose CommType differs from the port's is expected to leave PropertyValue
            // unchanged.
            Assert.Equal(text, port.PropertyValue);
            // A port with no PropertyValue gives no property.
            Assert.Null(new PortInfo().CommunicationProperty);
        }

        [Fact]
        public void CancelEditDropsTheCommunicationPropertySetDuringTheEdit()
        {
            PortInfo port = new PortInfo { CommType = CommType.Tcp };
            port.BeginEdit(OperationType.Edit);
            port.CommunicationProperty = new CommunicationProperty { CommType = CommType.Tcp };
            port.CancelEdit();

            Assert.Equal("", port.PropertyValue);
            // CancelEdit must restore both the empty PropertyValue and the absent property.
            Assert.Null(port.CommunicationProperty);
        }
    }
}
