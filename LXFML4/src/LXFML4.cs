/*
 * Parses an LXFML XML tree into linked node objects and turns it into LDraw type-1 lines.
 * Construction starts at LxfmlNode, whose constructor resets three static lookup tables and then
 * walks its child elements. Each node constructor builds its own children recursively (Scene,
 * Model, Group, Part, SubMaterial and Decoration, with Joint under Model) and keeps a reference
 * back to its parent. Cameras, groups and parts register themselves by refID in the static tables,
 * while SceneNode and GroupRefNode store only the reference string and resolve it on each property
 * read. Unknown child elements are logged and otherwise ignored, and GenerateLdr then walks
 * models, groups and parts, combining their transforms with lookup tables held by an LDrawXML.
 */
using System;
using System.Xml;
using System.Collections.Generic;

using log4net;

using Common;

namespace LXFML4 {
	
	/// <summary>
	/// Holds only the back-reference to its owning part; no attributes are read, and every child
	/// element is logged as unparsed.
	/// </summary>
	public class DecorationNode {
		
		private PartNode _part;

		public PartNode Part {
			get { return _part; }
			set { _part = value; }
		}

		public DecorationNode (XmlNode decoration, PartNode part)
		{
			this.Part = part;

			// Only nodes whose runtime type is exactly XmlElement are reported; text, whitespace
			// and comment nodes pass silently.
			foreach (XmlNode node in decoration.ChildNodes) {
				if (node.GetType () == typeof(XmlElement)) { // <-- Skip the comments
					log.Warn ("Unparsed Node in Decoration: " + node.Name);
				}
			}
		}
		
		protected static readonly ILog log = LogManager.GetLogger (typeof(DecorationNode));
		
	}
	
	/// <summary>
	/// Registers itself in LxfmlNode.UniqueCameras by the element's refID, so an LxfmlNode
	/// constructor must have created that table first. A missing refID attribute throws
	/// NullReferenceException, and a refID already present makes Dictionary.Add throw
	/// ArgumentException.
	/// </summary>
	public class CameraNode {
		
		private CamerasNode _cameras;

		public CamerasNode Cameras {
			get { return _cameras; }
			set { _cameras = value; }
		}

		public CameraNode (XmlElement camera, CamerasNode cameras)
		{
			this.Cameras = cameras;
			LxfmlNode.UniqueCameras.Add (camera.Attributes["refID"].Value, this);

			foreach (XmlNode node in camera.ChildNodes) {
				if (node.GetType () == typeof(XmlElement)) { // <-- Skip the comments
					log.Warn ("Unparsed Node in Camera: " + node.Name);
				}
			}
		}

		protected static readonly ILog log = LogManager.GetLogger (typeof(CameraNode));

	}
	
	public class SceneNode {

		private String cameraRefId;
		/// <summary>
		/// Resolved on every read rather than at construction, so the Cameras element may come
		/// before or after Scene. Throws KeyNotFoundException if no camera registered that ID, and
		/// ArgumentNullException when the scene had no cameraRefID attribute, because the ?. below
		/// then leaves the ID null.
		/// </summary>
		public CameraNode Camera { 
			get { return LxfmlNode.UniqueCameras[cameraRefId]; }
		}

		private LxfmlNode _lxfml;

		public LxfmlNode Lxfml {
			get { return _lxfml; }
			set { _lxfml = value; }
		}

		private List<ModelNode> _models;

		public List<ModelNode> Models {
			get { return _models; }
			set { _models = value; }
		}

		public SceneNode (XmlNode scene, LxfmlNode lxfml)
		{
			Models = new List<ModelNode>();
			this.Lxfml = lxfml;
			cameraRefId = scene.Attributes["cameraRefID"]?.Value;

			foreach (XmlNode node in scene.ChildNodes) {
				if (node.GetType () == typeof(XmlElement)) { // <-- Skip the comments

					switch (node.Name) {

					case "Model": {
						ModelNode mvNode = new ModelNode(node, this);
						Models.Add(mvNode);
						break;
					}

					default:
						log.Warn ("Unparsed Node in Scene: " + node.Name);
						break;
					}
				}
			}
		}
		
		protected static readonly ILog log = LogManager.GetLogger (typeof(SceneNode));

	}

	/// <summary>
	/// Reads a group reference plus nine numbers taken as they stand; unlike GroupNode and
	/// PartNode, none of them are negated or scaled by 25. The group is looked up lazily in
	/// LxfmlNode.UniqueGroups, and any of the ten attributes missing throws NullReferenceException
	/// in the constructor.
	/// </summary>
	public class GroupRefNode {

		private String groupRef;
		public GroupNode Group { 
			get { return LxfmlNode.UniqueGroups[groupRef]; }
		}

		private Double _ax;

		public Double Ax {
			get { return _ax; }
			set { _ax = value; }
		}

		private Double _ay;

		public Double Ay {
			get { return _ay; }
			set { _ay = value; }
		}

		private Double _az;

		public Double Az {
			get { return _az; }
			set { _az = value; }
		}

		private Double _zx;

		public Double Zx {
			get { return _zx; }
			set { _zx = value; }
		}

		private Double _zy;

		public Double Zy {
			get { return _zy; }
			set { _zy = value; }
		}

		private Double _zz;

		public Double Zz {
			get { return _zz; }
			set { _zz = value; }
		}


		private Double _tx;

		public Double Tx {
			get { return _tx; }
			set { _tx = value; }
		}
		
		private Double _ty;
		
		public Double Ty {
			get { return _ty; }
			set { _ty = value; }
		}
		
		private Double _tz;
		
		public Double Tz {
			get { return _tz; }
			set { _tz = value; }
		}




		private JointNode _joint;

		public JointNode Joint {
			get { return _joint; }
			set { _joint = value; }
		}

		
		
		public GroupRefNode (XmlNode groupRef, JointNode joint)
		{
			this.groupRef = groupRef.Attributes["groupRef"].Value;
			Ax = LDrawXML.ToDouble(groupRef.Attributes["ax"].Value);
			Ay = LDrawXML.ToDouble(groupRef.Attributes["ay"].Value);
			Az = LDrawXML.ToDouble(groupRef.Attributes["az"].Value);
			Zx = LDrawXML.ToDouble(groupRef.Attributes["zx"].Value);
			Zy = LDrawXML.ToDouble(groupRef.Attributes["zy"].Value);
			Zz = LDrawXML.ToDouble(groupRef.Attributes["zz"].Value);
			Tx = LDrawXML.ToDouble(groupRef.Attributes["tx"].Value);
			Ty = LDrawXML.ToDouble(groupRef.Attributes["ty"].Value);
			Tz = LDrawXML.ToDouble(groupRef.Attributes["tz"].Value);
			Joint = joint;

			foreach (XmlNode node in groupRef.ChildNodes) {
				if (node.GetType () == typeof(XmlElement)) { // <-- Skip the comments
					log.Warn ("Unparsed Node in GroupRef: " + node.Name);
				}
			}
		}

		protected static readonly ILog log = LogManager.GetLogger (typeof(GroupRefNode));
		
	}

	public class JointNode {

		public enum JointTypeEnum { Hinge, Ball };

		
		private JointTypeEnum _type;

		public JointTypeEnum Type {
			get { return _type; }
			set { _type = value; }
		}

		
		
		private ModelNode _model;

		public ModelNode Model {
			get { return _model; }
			set { _model = value; }
		}




		
		private GroupRefNode _group1;

		public GroupRefNode Group1 {
			get { return _group1; }
			set { _group1 = value; }
		}

		private GroupRefNode _group2;
		
		public GroupRefNode Group2 {
			get { return _group2; }
			set { _group2 = value; }
		}
	
		public JointNode (XmlNode joint, ModelNode model)
		{
			// The comparison is exact and case-sensitive: only "hinge" gives Hinge, while any
			// other value, including "Hinge", becomes Ball. A missing type attribute throws
			// NullReferenceException.
			this.Type = joint.Attributes["type"].Value == "hinge" ? JointTypeEnum.Hinge : JointTypeEnum.Ball;
			this.Model = model;
		
			foreach (XmlNode node in joint.ChildNodes) {
				if (node.GetType () == typeof(XmlElement)) { // <-- Skip the comments
					// Joint children are logged at Debug level, whereas the other node classes log
					// at Warn.
					log.Debug ("Unparsed Node in Joint: " + node.Name);
				}
			}
		}
		
		protected static readonly ILog log = LogManager.GetLogger (typeof(JointNode));

	}
	/// <summary>
	/// Each Brick in a Model
	/// </summary>
	public class PartNode {
		
		/// <summary>
		/// Part ID in the LXFML, unique in whole LXFML
		/// </summary>
		private String _refId;

		public String RefID { 
			get { return _refId;  }
			set { _refId = value; }
		}

		
		private String _designID;

		public String DesignID {
			get { return _designID; }
			set { _designID = value; }
		}




		private String _materialID;

		public String MaterialID {
			get { return _materialID; }
			set { _materialID = value; }
		}




		private String _itemNos;

		public String ItemNos {
			get { return _itemNos; }
			set { _itemNos = value; }
		}




		private String _assemblyID;

		public String AssemblyID {
			get { return _assemblyID; }
			set { _assemblyID = value; }
		}




		private String _assemblyRefID;

		public String AssemblyRefID {
			get { return _assemblyRefID; }
			set { _assemblyRefID = value; }
		}




		private Double _angle;

		public Double Angle {
			get { return _angle; }
			set { _angle = value; }
		}




		private Double _ax;

		public Double Ax {
			get { return _ax; }
			set { _ax = value; }
		}




		private Double _ay;

		public Double Ay {
			get { return _ay; }
			set { _ay = value; }
		}




		private Double _az;

		public Double Az {
			get { return _az; }
			set { _az = value; }
		}




		private Double _tx;

		public Double Tx {
			get { return _tx; }
			set { _tx = value; }
		}




		private Double _ty;

		public Double Ty {
			get { return _ty; }
			set { _ty = value; }
		}




		private Double _tz;

		public Double Tz {
			get { return _tz; }
			set { _tz = value; }
		}




		private GroupNode _group;

		public GroupNode Group {
			get { return _group; }
			set { _group = value; }
		}




		private List<SubMaterialNode> _subMaterials;

		public List<SubMaterialNode> SubMaterials {
			get { return _subMaterials; }
			set { _subMaterials = value; }
		}




		private List<DecorationNode> _decorations;

		public List<DecorationNode> Decorations {
			get { return _decorations; }
			set { _decorations = value; }
		}




		public PartNode (XmlNode part, GroupNode group)
		{
			SubMaterials = new List<SubMaterialNode>();
			Decorations = new List<DecorationNode>();

			RefID = part.Attributes["refID"].Value;
			DesignID = part.Attributes["designID"].Value;
			MaterialID = part.Attributes["materialID"].Value;
			Angle = LDrawXML.ToDouble(part.Attributes["angle"].Value);
			// Converts LXFML coordinates: the X axis component and the Y and Z translations flip
			// sign, and translations are multiplied by 25. Example: tx="0.8", ty="0.96", tz="-1.6"
			// give Tx=20, Ty=-24, Tz=40. Ay and Az are kept, and the angle stays in degrees until
			// GenerateLdr converts it.
			Ax = -LDrawXML.ToDouble(part.Attributes["ax"].Value);
			Ay = LDrawXML.ToDouble(part.Attributes["ay"].Value);
			Az = LDrawXML.ToDouble(part.Attributes["az"].Value);
			Tx = LDrawXML.ToDouble(part.Attributes["tx"].Value) * 25;
			Ty = -LDrawXML.ToDouble(part.Attributes["ty"].Value) * 25;
			Tz = -LDrawXML.ToDouble(part.Attributes["tz"].Value) * 25;
			Group = group;

			// Registration comes after all attributes are parsed, so a part with a missing
			// attribute throws before it is registered. A duplicate refID throws ArgumentException
			// here and aborts the whole LxfmlNode construction.
			LxfmlNode.UniqueParts.Add (RefID, this);

			foreach (XmlNode node in part.ChildNodes) {
				if (node.GetType () == typeof(XmlElement)) { // <-- Skip the comments
					switch (node.Name) {

					case "SubMaterial": {
						SubMaterialNode smNode = new SubMaterialNode(node, this);
						SubMaterials.Add(smNode);
						break;
					}

					case "Decoration": {
						DecorationNode dNode = new DecorationNode(node, this);
						Decorations.Add(dNode);
						break;
					}
						
					default:
						log.Warn ("Unparsed Node in Group: " + node.Name);
						break;
					}
				}
			}

		}
		
		protected static readonly ILog log = LogManager.GetLogger (typeof(PartNode));

	}
	
	/// <summary>
	/// Main Node
	/// </summary>
	public class LxfmlNode {
		
		/// <summary>
		/// Shared by every node class and replaced with new, empty instances at the start of each
		/// LxfmlNode constructor, so building a second document discards the lookups of the first,
		/// and the lazy Camera and Group properties of an older tree then read the new tables. They
		/// are null until the first LxfmlNode is built, so registering a node before that throws
		/// NullReferenceException.
		/// </summary>
		public static Dictionary<String, CameraNode> UniqueCameras;
		public static Dictionary<String, GroupNode> UniqueGroups;
		public static Dictionary<String, PartNode> UniqueParts;

		private SceneNode _scene;

		public SceneNode Scene {
			get { return _scene; }
			set { _scene = value; }
		}

		/// <summary>
		/// Create a new LXLML Node, based on a XML Element.
		/// </summary>
		/// <param name="lxfml">LXML</param>
		public LxfmlNode (XmlElement lxfml)
		{
			// Must run before the child loop, because the camera, group and part constructors
			// reached from it add entries to these tables.
			UniqueCameras = new Dictionary<String, CameraNode>();
			UniqueGroups = new Dictionary<String, GroupNode>();
			UniqueParts = new Dictionary<String, PartNode>();
			
			foreach (XmlNode node in lxfml.ChildNodes) {
				if (node.GetType () == typeof(XmlElement)) { // <-- Skip the comments
					switch (node.Name) {
					// A second Scene element replaces the first. Scene stays null when none is
					// present, and GenerateLdr then throws NullReferenceException.
					case "Scene":
						Scene = new SceneNode(node, this);
						break;

					case "Cameras":
						// The new object is not assigned to any field of this class.
						new CamerasNode((XmlElement)node, this);
						break;

					default:
                        log.Warn("Unparsed Node in Lxfml: " + node.Name);
                        break;
					}

				}
			}
			
		}

		/// <summary>
		/// Emits one line per part whose file name has an entry in ldraw.transformations, in model,
		/// group and part order. Other parts are logged and skipped, so the output can have fewer
		/// lines than there are parts, and an empty scene returns an empty string.
		/// </summary>
		public string GenerateLdr(LDrawXML ldraw)
		{
			String ldr = "";

			foreach (ModelNode modelNode in Scene.Models)
			{
				foreach (GroupNode groupNode in modelNode.Groups)
				{
					// Angles are stored in degrees and converted to radians here: 90 becomes π/2 ≈
					// 1.5708. The group transform is built once per group and shared by all its
					// parts.
					Transformation groupT = new Transformation(groupNode.Tx, groupNode.Ty, groupNode.Tz, groupNode.Ax, groupNode.Ay, groupNode.Az, Math.PI / 180 * groupNode.Angle);
					foreach (PartNode partNode in groupNode.Parts)
					{
						String color;
						// Unknown material IDs fall back to LDraw color 16, the main color.
						if (ldraw.materials.ContainsKey(partNode.MaterialID))
							color = ldraw.materials[partNode.MaterialID];
						else
						{
							log.Warn("The Material " + partNode.MaterialID + " used by the Part " + partNode.DesignID + " is not known. Using Main Color 16!");
							color = "16";
						}

						String file;
						// A DesignID without a mapping is used directly as the file name, so
						// design 3001 becomes "3001.dat". The resulting name is the key for the
						// transformation lookup below.
						if (ldraw.bricks.ContainsKey(partNode.DesignID))
						{
							file = ldraw.bricks[partNode.DesignID];
							log.Debug("Map brick from " + partNode.DesignID + " to " + file);
						}
						else
						{
							file = partNode.DesignID + ".dat";
							log.Debug("Added file extention to part: " + file);
						}

						if (ldraw.transformations.ContainsKey(file))
						{
							Transformation partT = new Transformation(partNode.Tx, partNode.Ty, partNode.Tz, partNode.Ax, partNode.Ay, partNode.Az, Math.PI / 180 * partNode.Angle);
							
							Matrix m0 = partT.matrix;
							Matrix m1 = ldraw.transformations[file].matrix;
							Matrix m2 = groupT.matrix;
							Vector t0 = partT.vector;
							Vector t1 = ldraw.transformations[file].vector;
							Vector t2 = groupT.vector;
							
							
							// Rotations compose right to left: the per-file matrix m1 applies
							// first, then the part rotation m0, then the group rotation m2, giving
							// matrix2 = m2·m0·m1.
							Matrix matrix = m0.Mul(m1);
							Matrix matrix2 = m2.Mul(matrix);

							// Translation follows the same chain: the part offset t0 is rotated by
							// m2, the file offset t1 by the full matrix2, and both are added to
							// the group origin t2. Example: with identity rotations, t2=(0,0,0),
							// t0=(20,-24,40) and t1=(0,-4,0) give t3=(20,-28,40).
							Vector partOffset = m2.Mul(t0); // vectors from part to group
							Vector brickOffset = matrix2.Mul(t1); // vectors from brick to part
							Vector t3 = t2 + partOffset + brickOffset;

							
							// LDraw line type 1 is a subfile reference: color, position, the 3×3
							// matrix, then the file name. Each line ends in \n and is appended by
							// string concatenation.
							ldr += String.Format("1 {0} {1} {2} {3}\n", color, t3.ToString(4), matrix2.ToString(4), file);
						}
						else 
						{
							log.Warn("There is no transformation defined for " + file + "!");
						}

						
					}
				}
			}

			log.Warn("Done");
			return ldr;

		}



		
		protected static readonly ILog log = LogManager.GetLogger (typeof(LxfmlNode));

	}
	
	/// <summary>
	/// Owns the parts of one group and applies the same conversion as PartNode: negated Ax, negated
	/// Ty and Tz, and translations multiplied by 25. It registers itself in UniqueGroups by refID
	/// after its attributes are read, before its parts are built. Only Part children become nodes;
	/// any other child element is logged.
	/// </summary>
	public class GroupNode {

		private String _refId;
		public String RefID {
			get { return _refId; }
			set { _refId = value; }
		}

		private Double _angle;
		public Double Angle {
			get { return _angle; }
			set { _angle = value; }
		}

		private Double _ax;
		public Double Ax {
			get { return _ax; }
			set { _ax = value; }
		}
		
		private Double _ay;
		public Double Ay {
			get { return _ay; }
			set { _ay = value; }
		}

		private Double _az;
		public Double Az {
			get { return _az; }
			set { _az = value; }
		}




		private Double _tx;
		public Double Tx {
			get { return _tx; }
			set { _tx = value; }
		}

		private Double _ty;
		public Double Ty {
			get { return _ty; }
			set { _ty = value; }
		}
		
		private Double _tz;
		public Double Tz {
			get { return _tz; }
			set { _tz = value; }
		}




		private ModelNode _model;
		public ModelNode Model {
			get { return _model; }
			set { _model = value; }
		}




		private List<PartNode> _parts;
		public List<PartNode> Parts {
			get { return _parts; }
			set { _parts = value; }
		}




		public GroupNode (XmlNode group, ModelNode model)
		{
			Parts = new List<PartNode>();

			RefID = group.Attributes["refID"].Value;
			Angle = LDrawXML.ToDouble(group.Attributes["angle"].Value);
			Ax = -LDrawXML.ToDouble(group.Attributes["ax"].Value);
			Ay = LDrawXML.ToDouble(group.Attributes["ay"].Value);
			Az = LDrawXML.ToDouble(group.Attributes["az"].Value);
			Tx = LDrawXML.ToDouble(group.Attributes["tx"].Value) * 25;
			Ty = -LDrawXML.ToDouble(group.Attributes["ty"].Value) * 25;
			Tz = -LDrawXML.ToDouble(group.Attributes["tz"].Value) * 25;
			Model = model;

			LxfmlNode.UniqueGroups.Add (RefID, this);

			foreach (XmlNode node in group.ChildNodes) {
				if (node.GetType () == typeof(XmlElement)) { // <-- Skip the comments
					switch (node.Name) {

					case "Part": {
						PartNode pNode = new PartNode(node, this);
						Parts.Add(pNode);
						break;
					}

					default:
						log.Warn ("Unparsed Node in Group: " + node.Name);
						break;
					}
				}
			}
		}

		protected static readonly ILog log = LogManager.GetLogger (typeof(GroupNode));
	}

	/// <summary>
	/// Like DecorationNode, keeps only the back-reference to its part and logs every child element
	/// as unparsed.
	/// </summary>
	public class SubMaterialNode {
		
		private PartNode _part;
		
		public PartNode Part {
			get { return _part; }
			set { _part = value; }
		}
		
		public SubMaterialNode (XmlNode subMaterial, PartNode part)
		{
			this.Part = part;

			foreach (XmlNode node in subMaterial.ChildNodes) {
				if (node.GetType () == typeof(XmlElement)) { // <-- Skip the comments
					log.Warn ("Unparsed Node in SubMaterial: " + node.Name);
				}
			}
		}
		
		protected static readonly ILog log = LogManager.GetLogger (typeof(SubMaterialNode));

	}

	/// <summary>
	/// Builds groups and joints from child elements in document order. GenerateLdr reads only
	/// Groups, so joints do not affect the generated LDraw text.
	/// </summary>
	public class ModelNode {

		private SceneNode _scene;
		public SceneNode Scene {
			get { return _scene; }
			set { _scene = value; }
		}

		private List<GroupNode> _groups;
		public List<GroupNode> Groups {
			get { return _groups; }
			set { _groups = value; }
		}

		private List<JointNode> _joints;
		public List<JointNode> Joints {
			get { return _joints; }
			set { _joints = value; }
		}

		public ModelNode (XmlNode model, SceneNode scene)
		{
			Groups = new List<GroupNode>();
			Joints = new List<JointNode>();

			this.Scene = scene;
			foreach (XmlNode node in model.ChildNodes) {
				if (node.GetType () == typeof(XmlElement)) { // <-- Skip the comments
					
					switch (node.Name) {

					case "Group": {
						GroupNode groupNode = new GroupNode(node, this);
						Groups.Add(groupNode);
						break;
					}

					case "Joint": {
						JointNode jNode = new JointNode(node, this);
						Joints.Add(jNode);
						break;
					}
						
					default:
						log.Warn ("Unparsed Node in Model: " + node.Name);
						break;
					}
				}
			}
		}

		protected static readonly ILog log = LogManager.GetLogger (typeof(ModelNode));
	}
}
