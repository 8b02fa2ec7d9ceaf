/*
 * Checks how object types in the quick-properties and rollover-tooltip lists of objects.cui are
 * read, edited and saved. Each test gets a fresh section from OpenObjects and changes checked
 * states or flags. Most tests then save to objects.cuix in the test folder and reopen it to see
 * what was written. Leaf states take only 0 or 1. A category or parent type reads indeterminate
 * when its children differ, and it passes a state set on it down to them.
 */
using System;
using System.IO;
using Autodesk.AutoCAD.Customization;
using Xunit;

namespace Tests.Part002
{
    public class ObjectTypeTests : FolderTest
    {
        /// <summary>
        /// Builds a new section from the data file on every call, so edits stay in that section's
        /// memory and the data file is only read.
        /// </summary>
        internal static CustomizationSection OpenObjects()
        {
            return new CustomizationSection(DataFile("objects.cui"));
        }

        /// <summary>
        /// The cast assumes the property named Geometry is a category; another property type makes
        /// it throw, while a null lookup passes through as null.
        /// </summary>
        private static ObjectPropertyCategory Geometry(ObjectType line)
        {
            return (ObjectPropertyCategory)line.PropCollection.FindWithName("Geometry");
        }

        [Fact]
        public void QuickPropertiesAndTooltipsAreReadEditedAndWritten()
        {
            CustomizationSection cs = OpenObjects();
            ObjectType line = cs.MenuGroup.QuickPropertiesObjectTypes.FindWithName("AcDbLine");
            Assert.Equal("Line", line.DisplayName);
            Assert.False(line.IsTooltip);
            Assert.Equal(1, line.PropCollection.FindWithName("Color").state);
            Assert.Equal(2, Geometry(line).PropertyList.Count);
            ObjectType circle = cs.MenuGroup.RolloverTooltipObjectTypes.FindWithName("AcDbCircle");
            Assert.True(circle.IsTooltip);
            Assert.True(circle.PropCollection.Contains("Radius"));

            // Unchecking Angle leaves Length as Geometry's only checked child; after the round
            // trip Geometry holds just Length, so unchecked properties are not written.
            Geometry(line).PropertyList.FindWithName("Angle").state = 0;
            line.IsEntityType = false;   // a custom type keeps its mark
            string saved = Path.Combine(Dir, "objects.cuix");
            Assert.True(cs.SaveAs(saved));

            CustomizationSection back = new CustomizationSection(saved);
            ObjectType line2 = back.MenuGroup.QuickPropertiesObjectTypes.FindWithName("AcDbLine");
            // The cleared flag reads back false, while the untouched circle still reads true.
            Assert.False(line2.IsEntityType);
            Assert.True(back.MenuGroup.RolloverTooltipObjectTypes.FindWithName("AcDbCircle").IsEntityType);
            Assert.True(line2.PropCollection.Contains("Color"));
            Assert.Single(Geometry(line2).PropertyList);
            Assert.Equal("Length", Geometry(line2).PropertyList[0].Name);
            Assert.True(back.MenuGroup.RolloverTooltipObjectTypes.FindWithName("AcDbCircle").IsTooltip);
            // Circle sits only in the tooltip list, and saving does not copy it into quick
            // properties.
            Assert.False(back.MenuGroup.QuickPropertiesObjectTypes.Contains("AcDbCircle"));
        }

        [Fact]
        public void TypeWithNoCheckedPropertyIsNotWritten()
        {
            CustomizationSection cs = OpenObjects();
            ObjectType circle = cs.MenuGroup.RolloverTooltipObjectTypes.FindWithName("AcDbCircle");
            // With Radius cleared the circle has nothing checked, so it is left out of the saved
            // file, while Line in the other list is still written.
            circle.PropCollection.FindWithName("Radius").state = 0;
            string saved = Path.Combine(Dir, "objects.cuix");
            Assert.True(cs.SaveAs(saved));

            CustomizationSection back = new CustomizationSection(saved);
            Assert.False(back.MenuGroup.RolloverTooltipObjectTypes.Contains("AcDbCircle"));
            Assert.True(back.MenuGroup.QuickPropertiesObjectTypes.Contains("AcDbLine"));
        }

        [Fact]
        public void AnEditInsideACategoryIsSavedInPlace()
        {
            string saved = Path.Combine(Dir, "objects.cuix");
            Assert.True(OpenObjects().SaveAs(saved));
            CustomizationSection cs = new CustomizationSection(saved);
            // Save with no path writes back to the .cuix this section was opened from; the edit
            // sits inside a category, one level below the type.
            Geometry(cs.MenuGroup.QuickPropertiesObjectTypes.FindWithName("AcDbLine")).PropertyList.FindWithName("Angle").state = 0;
            Assert.True(cs.Save());

            CustomizationSection back = new CustomizationSection(saved);
            Assert.Single(Geometry(back.MenuGroup.QuickPropertiesObjectTypes.FindWithName("AcDbLine")).PropertyList);
        }

        [Fact]
        public void SubtypesAreReadAndWrittenWithTheirGuid()
        {
            CustomizationSection cs = OpenObjects();
            ObjectType block = cs.MenuGroup.QuickPropertiesObjectTypes.FindWithName("AcDbBlockReference");
            ObjectSubtype door = Assert.Single(block.SubtypeList);
            Assert.Equal("{11111111-2222-3333-4444-555555555555}", door.GUID);
            Assert.True(door.PropCollection.Contains("Width"));

            string saved = Path.Combine(Dir, "objects.cuix");
            Assert.True(cs.SaveAs(saved));
            CustomizationSection back = new CustomizationSection(saved);
            ObjectType block2 = back.MenuGroup.QuickPropertiesObjectTypes.FindWithName("AcDbBlockReference");
            ObjectSubtype door2 = Assert.Single(block2.SubtypeList);
            // The GUID comes back unchanged, together with the display name and properties.
            Assert.Equal(door.GUID, door2.GUID);
            Assert.Equal("Door", door2.DisplayName);
            Assert.True(door2.PropCollection.Contains("Width"));
        }

        [Fact]
        public void CheckedStatesAreZeroOrOneAndACategoryFollowsItsChildren()
        {
            CustomizationSection cs = OpenObjects();
            ObjectType line = cs.MenuGroup.QuickPropertiesObjectTypes.FindWithName("AcDbLine");
            ObjectPropertyBase color = line.PropCollection.FindWithName("Color");
            // 2 is out of range for a leaf, so the setter throws and the state stays 1.
            Assert.Throws<ArgumentOutOfRangeException>(() => color.state = 2);
            Assert.Equal(1, color.state);

            ObjectPropertyCategory geometry = Geometry(line);
            geometry.PropertyList.FindWithName("Angle").state = 0;
            // Length is still 1 and Angle is 0, so the category reports the indeterminate value.
            Assert.Equal((int)CheckState.CheckedStateIndet, geometry.state);

            // Setting the category pushes 0 to every child, after which it reads 0 rather than
            // indeterminate.
            geometry.state = 0;
            Assert.Equal(0, geometry.PropertyList.FindWithName("Length").state);
            Assert.Equal(0, geometry.state);
        }

        [Fact]
        public void ParentTypeStateFollowsItsSubtypes()
        {
            CustomizationSection cs = OpenObjects();
            ObjectType block = cs.MenuGroup.QuickPropertiesObjectTypes.FindWithName("AcDbBlockReference");
            ObjectSubtype window = new ObjectSubtype(cs.MenuGroup, "AcDbBlockReference", "Window", "{66666666-7777-8888-9999-000000000000}", block);
            block.SubtypeList.Add(window);
            // Checking only the new Window subtype leaves the block's children mixed, so the block
            // reads indeterminate.
            window.state = 1;
            Assert.Equal((int)CheckState.CheckedStateIndet, block.state);

            // Setting the parent type clears the subtype too, and the parent then reads 0.
            block.state = 0;
            Assert.Equal(0, window.state);
            Assert.Equal(0, block.state);
        }

        [Fact]
        public void TypesWithNoSelectedPropertiesAreListedButNotAcDbEntity()
        {
            CustomizationSection cs = OpenObjects();
            ObjectTypeCollection qp = cs.MenuGroup.QuickPropertiesObjectTypes;
            ObjectType line = qp.FindWithName("AcDbLine");
            // Clearing Color and the whole Geometry category leaves Line with no selected
            // property.
            line.PropCollection.FindWithName("Color").state = 0;
            Geometry(line).state = 0;
            new ObjectType(cs.MenuGroup, "AcDbEntity", "All", false);

            var list = new System.Collections.ArrayList();
            // ObjectTypesWithNoProperties fills the passed list and returns true here; the
            // expected list holds Line alone, so the AcDbEntity type built above is not reported.
            Assert.True(qp.ObjectTypesWithNoProperties(list));
            Assert.Equal(new object[] { line }, list.ToArray());
        }
    }
}
