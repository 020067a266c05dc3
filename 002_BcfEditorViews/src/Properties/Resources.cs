using System.Collections.Generic;
using System.Drawing;
using System.Reflection;

namespace BcfEditor.Views.Properties
{
	/// <summary>
	/// The images of the editor's menus, tool bars and grids. Each is read from the embedded file
	/// Resources/&lt;name&gt;.png; where no such file is shipped, a blank 16x16 image stands in.
	/// Each call gives a copy of its own, since controls such as the tree view dispose theirs.
	/// </summary>
	internal static class Resources
	{
		private static readonly Dictionary<string, Image> Images = new Dictionary<string, Image>();

		private static Image GetImage(string name)
		{
			lock (Images)
			{
				if (!Images.TryGetValue(name, out var image))
				{
					using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("BcfEditor.Views.Resources." + name + ".png"))
					{
						image = stream != null ? new Bitmap(Image.FromStream(stream)) : new Bitmap(16, 16);
					}
					Images.Add(name, image);
				}
				return new Bitmap(image);
			}
		}

		internal static Image Backward_16x => GetImage(nameof(Backward_16x));

		internal static Image BcfMoveBackward => GetImage(nameof(BcfMoveBackward));

		internal static Image BcfMoveForward => GetImage(nameof(BcfMoveForward));

		internal static Image Cancel_16x => GetImage(nameof(Cancel_16x));

		internal static Image ClassEdit_16x => GetImage(nameof(ClassEdit_16x));

		internal static Image Code_16x => GetImage(nameof(Code_16x));

		internal static Image Create_16x => GetImage(nameof(Create_16x));

		internal static Image Dependancy => GetImage(nameof(Dependancy));

		internal static Image EditSettings => GetImage(nameof(EditSettings));

		internal static Image Edit_RedoHS => GetImage(nameof(Edit_RedoHS));

		internal static Image Edit_UndoHS => GetImage(nameof(Edit_UndoHS));

		internal static Image FilterTextbox_16x => GetImage(nameof(FilterTextbox_16x));

		internal static Image ForeignKeyHS => GetImage(nameof(ForeignKeyHS));

		internal static Image Forward_16x => GetImage(nameof(Forward_16x));

		internal static Image GenerateCodeSmall => GetImage(nameof(GenerateCodeSmall));

		internal static Image Parameter => GetImage(nameof(Parameter));

		internal static Image ParentKeyHS => GetImage(nameof(ParentKeyHS));

		internal static Image PrimaryKeyHS => GetImage(nameof(PrimaryKeyHS));

		internal static Image Property_16x => GetImage(nameof(Property_16x));

		internal static Image Redo_16x => GetImage(nameof(Redo_16x));

		internal static Image RefreshDocViewHS => GetImage(nameof(RefreshDocViewHS));

		internal static Image Refresh_16x => GetImage(nameof(Refresh_16x));

		internal static Image RelationToChild => GetImage(nameof(RelationToChild));

		internal static Image RelationToParent => GetImage(nameof(RelationToParent));

		internal static Image RelationshipsHS => GetImage(nameof(RelationshipsHS));

		internal static Image Rule_16x => GetImage(nameof(Rule_16x));

		internal static Image Save_16x => GetImage(nameof(Save_16x));

		internal static Image Undo_16x => GetImage(nameof(Undo_16x));

		internal static Image collapse => GetImage(nameof(collapse));

		internal static Image comment_16xMD => GetImage(nameof(comment_16xMD));

		internal static Image expand => GetImage(nameof(expand));

		internal static Image fx => GetImage(nameof(fx));

		internal static Image saveHS => GetImage(nameof(saveHS));
	}
}
