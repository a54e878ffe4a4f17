/*
 * Loads the RemoteFLR assembly's Resources type by name, calls its static Initialize with that
 * assembly, and checks that an FLR lamp-state enumeration then resolves through DallenorResources.
 */
using System;
using System.Reflection;
using Talrelor.DALLENOR;
using Xunit;

namespace FLR.Tests
{
    public class RemoteFLRTests
    {
        [Fact]
        public void InitializeRegistersTheFlrEnumerations()
        {
            Type resources = Type.GetType("Talrelor.DALLENOR.Resources, Talrelor.DALLENOR.RemoteFLR", true);
            resources.GetMethod("Initialize").Invoke(null, new object[] { resources.Assembly });

            Assert.Equal("On", DallenorResources.GetICSEnumeration("DallenorFLR", "tLampState", "LampOn_3"));
        }
    }
}
