/*
 * Parses an LXFML XML element tree into linked node objects and turns the parts into LDraw type-1
 * lines. Construction starts at LxfmlNode, whose constructor walks its child elements and builds a
 * BricksNode and a RigidSystemsNode. Each node's constructor builds its own children in turn,
 * passing itself in as their parent. Non-element children such as comments are skipped, and
 * unknown element names are logged as warnings. RigidSystemNode, RigidNode, JointNode and
 * RigidRefNode objects are created without being stored by their parents. GenerateLdr then reads
 * the Bricks, Part and Bone branch together with lookup tables from Common.LDrawXML.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;

using log4net;

namespace LXFML5 {
	public class PartNode {
		protected static readonly ILog log = LogManager.GetLogger(typeof(PartNode));
		string designID;
		List<string> materialList;
		BrickNode brick;
		BoneNode bone;

		public string DesignID {
			get { return designID; } 
			set { designID = value; }
		}

		public List<String> MaterialList {
			get { return materialList; } 
			set { materialList = value; }
		}

		public BrickNode Brick {
			get { return brick; } 
			set { brick = value; }
		}

		public BoneNode Bone {
			get { return bone; } 
			set { bone = value; }
		}

		/// <summary>
		/// Both designID and materials must be present, because a missing attribute makes the
		/// indexer return null and the following Value read throws. Materials are split on commas,
		/// so "21,0" gives ["21","0"] and an empty value gives one empty entry. GenerateLdr only
		/// reads entry 0.
		/// </summary>
		public PartNode(XmlNode part, BrickNode brick) {
			MaterialList = new List<string>();
			DesignID = part.Attributes["designID"].Value;
			foreach(string s in part.Attributes["materials"].Value.Split(new char[] {','}))
				MaterialList.Add(s);
			Brick = brick;
			foreach (XmlNode n in part.ChildNodes) {
				if (n.GetType() != typeof(System.Xml.XmlElement)) continue; //ignore e.g. comments
				switch (n.Name) {
					// Each Bone child replaces the previous one, so the last wins. With no Bone
					// child, Bone stays null, and GenerateLdr dereferences it for any part whose
					// file has a transformation.
					case "Bone":
						Bone = new BoneNode(n, this);
						break;
					default:
						log.Warn("Unparsed Node in Part: " + n.Name);
						break;
				}
			}
		}
	}

	public class BoneNode {
		protected static readonly ILog log = LogManager.GetLogger(typeof(BoneNode));
		int refID;
		Common.Transformation transformation;
		PartNode part;

		public int RefID {
			get { return refID; } 
			set { refID = value; }
		}

		public Common.Transformation Transformation {
			get { return transformation; } 
			set { transformation = value; }
		}

		public PartNode Part {
			get { return part; } 
			set { part = value; }
		}

		/// <summary>
		/// Convert.ToInt32 throws FormatException on a non-numeric refID and ArgumentNullException
		/// if it is absent. The transformation attribute text is handed unchanged to
		/// Common.Transformation.
		/// </summary>
		public BoneNode(XmlNode bone, PartNode part) {
			RefID          = Convert.ToInt32(bone.Attributes["refID"].Value);
			Transformation = new Common.Transformation(bone.Attributes["transformation"].Value);
			Part           = part;
			foreach (XmlNode n in bone.ChildNodes) {
				if (n.GetType() != typeof(System.Xml.XmlElement)) continue; //ignore e.g. comments
				// The switch has no named cases, so every element child is logged as unparsed.
				switch (n.Name) {
					default:
						log.Warn("Unparsed Node in Bone: " + n.Name);
						break;
				}
			}
		}
	}

	public class RigidSystemNode {
		protected static readonly ILog log = LogManager.GetLogger(typeof(RigidSystemNode));
		RigidSystemsNode rigidSystems;

		public RigidSystemsNode RigidSystems {
			get { return rigidSystems; } 
			set { rigidSystems = value; }
		}

		/// <summary>
		/// Each Rigid and Joint node gets this node as its parent, but the new objects are not kept
		/// anywhere.
		/// </summary>
		public RigidSystemNode(XmlNode rigidSystem, RigidSystemsNode rigidSystems) {
			RigidSystems = rigidSystems;
			foreach (XmlNode n in rigidSystem.ChildNodes) {
				if (n.GetType() != typeof(System.Xml.XmlElement)) continue; //ignore e.g. comments
				switch (n.Name) {
					case "Rigid" :
						new RigidNode(n, this);
						break;
					case "Joint" :
						new JointNode(n, this);
						break;
					default:
						log.Warn("Unparsed Node in RigidSystem: " + n.Name);
						break;
				}
			}
		}
	}

	public class BrickNode {
		protected static readonly ILog log = LogManager.GetLogger(typeof(BrickNode));
		BricksNode bricks;
		List<PartNode> parts;

		public BricksNode Bricks {
			get { return bricks; } 
			set { bricks = value; }
		}

		public List<PartNode> Parts {
			get { return parts; } 
			set { parts = value; }
		}

		/// <summary>
		/// Parts keeps Part elements in document order, which is the order GenerateLdr emits them
		/// within this brick.
		/// </summary>
		public BrickNode(XmlNode brick, BricksNode bricks) {
			Parts  = new List<PartNode>();
			Bricks = bricks;
			foreach (XmlNode n in brick.ChildNodes) {
				if (n.GetType() != typeof(System.Xml.XmlElement)) continue; //ignore e.g. comments
				switch (n.Name) {
					case "Part":
						PartNode pn = new PartNode(n, this);
						Parts.Add(pn);
						break;
					default:
						log.Warn("Unparsed Node in Brick: " + n.Name);
						break;
				}
			}
		}
	}

	public class RigidNode {
        protected static readonly ILog log = LogManager.GetLogger(typeof(RigidNode));
		RigidSystemNode rigidSystem;

		public RigidSystemNode RigidSystem {
			get { return rigidSystem; } 
			set { rigidSystem = value; }
		}

		public RigidNode(XmlNode rigid, RigidSystemNode rigidSystem) {
			RigidSystem = rigidSystem;
			foreach (XmlNode n in rigid.ChildNodes) {
				if (n.GetType() != typeof(System.Xml.XmlElement)) continue; //ignore e.g. comments
				switch (n.Name) {
					default:
						log.Warn("Unparsed Node in RigId: " + n.Name);
						break;
				}
			}
		}
	}

    public class JointNode {
        protected static readonly ILog log = LogManager.GetLogger(typeof(JointNode));
		RigidSystemNode rigidSystem;

		public RigidSystemNode RigidSystem {
			get { return rigidSystem; } 
			set { rigidSystem = value; }
		}

		public JointNode(XmlNode joint, RigidSystemNode rigidSystem) {
			RigidSystem = rigidSystem;
			foreach (XmlNode n in joint.ChildNodes) {
				if (n.GetType() != typeof(System.Xml.XmlElement)) continue; //ignore e.g. comments
				switch (n.Name) {
					// Each RigidRef child is created with this joint as its parent and not stored.
					case "RigidRef":
						new RigidRefNode(n, this);
						break;
					default:
						log.Warn("Unparsed Node in Joint: " + n.Name);
						break;
				}
			}
		}
	}

    public class LxfmlNode {
        protected static readonly ILog log = LogManager.GetLogger(typeof(LxfmlNode));
		BricksNode bricks;
		RigidSystemsNode rigidSystems;

		public BricksNode Bricks {
			get { return bricks; } 
			set { bricks = value; }
		}

		public RigidSystemsNode RigidSystems {
			get { return rigidSystems; } 
			set { rigidSystems = value; }
		}

        /// <summary>
        /// A repeated Bricks or RigidSystems element overwrites the earlier one. If no Bricks
        /// element exists, Bricks stays null and GenerateLdr fails on it.
        /// </summary>
        public LxfmlNode(XmlElement lxfml) {
			foreach (XmlNode n in lxfml.ChildNodes) {
				if (n.GetType() != typeof(System.Xml.XmlElement)) continue; //ignore e.g. comments
				switch (n.Name) {
					case "Bricks":
						Bricks = new BricksNode(n, this);
						break;
					case "RigidSystems":
						RigidSystems = new RigidSystemsNode(n, this);
						break;
					default:
						log.Warn("Unparsed Node in Lxfml: " + n.Name);
						break;
				}
			}
        }

		/// <summary>
		/// Emits one line per part across all bricks, in document order, and leaves out parts whose
		/// resolved file name has no entry in ldraw.transformations. The colour comes from the
		/// first material through ldraw.materials. The file name comes from ldraw.bricks, or is the
		/// designID plus ".dat". Lines are joined with "\n" and an empty string is returned when
		/// nothing matches.
		/// </summary>
		public string GenerateLdr(Common.LDrawXML ldraw) {
			string result = "";
			foreach(BrickNode bn in Bricks.Bricks) {
				foreach(PartNode pn in bn.Parts) {
					string part, color;
					// An unknown material falls back to colour "16" instead of skipping the part.
					if (ldraw.materials.ContainsKey(pn.MaterialList[0])) {
						color = ldraw.materials[pn.MaterialList[0]];
					} else {
						log.Warn("The Material " + pn.MaterialList[0] + " used by the Part " + pn.DesignID + " is not known. Using Main Color 16!");
						color = "16";
					}
					if (ldraw.bricks.ContainsKey(pn.DesignID)) {
						part = ldraw.bricks[pn.DesignID];
						log.Debug("Map brick from " + pn.DesignID + " to " + part);
					} else {
						// For example, an unmapped designID "3001" becomes "3001.dat". That name
						// is also the key for the transformation lookup below.
						part = pn.DesignID + ".dat";
						log.Debug("Added file extention to part: " + part);
					}
					// The transformation table is keyed by the resolved file name, not by the
					// designID.
					if (ldraw.transformations.ContainsKey(part)) {
						Common.Matrix m1 = pn.Bone.Transformation.matrix;      
						Common.Matrix m2 = ldraw.transformations[part].matrix;
						Common.Vector p1 = pn.Bone.Transformation.vector;      
						Common.Vector p2 = ldraw.transformations[part].vector;
						
						// The output matrix is m1.Mul(m2). The position is p1 plus m1 applied to
						// m2 applied to p2, so the file's own offset p2 is turned by both matrices
						// before being added to the bone position.
						Common.Matrix mult   = m1.Mul(m2);
						Common.Vector turnedOffset = m2.Mul(p2);
						Common.Vector newV   = m1.Mul(turnedOffset);
						Common.Vector pos  = p1 + newV;
						
						// Fields follow LDraw line type 1: the literal 1, the colour, the
						// position, the matrix and the file name. Both ToString calls receive 4 as
						// their argument.
						result = result + string.Format("1 {0} {1} {2} {3}\n", color, pos.ToString(4), mult.ToString(4), part);
					} else {
						log.Warn("There is no transformation defined for " + part + "!");
					}
				}
			}
			// Logged at warn level after every brick has been processed, whatever the outcome.
			log.Warn("Done");
			return result;
		}
	}

    public class RigidSystemsNode {
        protected static readonly ILog log = LogManager.GetLogger(typeof(RigidSystemsNode));
		LxfmlNode lxfml;

		public LxfmlNode Lxfml {
			get { return lxfml; } 
			set { lxfml = value; }
		}

		/// <summary>
		/// RigidSystem children are built with this node as parent but are not collected.
		/// </summary>
		public RigidSystemsNode(XmlNode rigidSystems, LxfmlNode lxfml) {
			Lxfml = lxfml;
			foreach (XmlNode n in rigidSystems.ChildNodes) {
				if (n.GetType() != typeof(System.Xml.XmlElement)) continue; //ignore e.g. comments
				switch (n.Name) {
					case "RigidSystem":
						new RigidSystemNode(n, this);
						break;
					default:
						log.Warn("Unparsed Node in RigidSystems: " + n.Name);
						break;
				}
			}
		}
	}

	public class BricksNode {
        protected static readonly ILog log = LogManager.GetLogger(typeof(BricksNode));
		LxfmlNode lxfml;
		List<BrickNode> bricks;

		public LxfmlNode Lxfml {
			get { return lxfml; } 
			set { lxfml = value; }
		}

		public List<BrickNode> Bricks {
			get { return bricks; } 
			set { bricks = value; }
		}

		/// <summary>
		/// Bricks keeps Brick elements in document order; GenerateLdr iterates this list directly.
		/// </summary>
		public BricksNode(XmlNode bricks, LxfmlNode lxfml) {
			Bricks = new List<BrickNode>();
			Lxfml = lxfml;
			foreach (XmlNode n in bricks.ChildNodes) {
				if (n.GetType() != typeof(System.Xml.XmlElement)) continue; //ignore e.g. comments
				switch (n.Name) {
					case "Brick":
						BrickNode bn = new BrickNode(n, this);
						Bricks.Add(bn);
						break;
					default:
						log.Warn("Unparsed Node in Bricks: " + n.Name);
						break;
				}
			}
		}
	}

	public class RigidRefNode {
        protected static readonly ILog log = LogManager.GetLogger(typeof(RigidRefNode));
		JointNode joint;

		public JointNode Joint {
			get { return joint; } 
			set { joint = value; }
		}

		/// <summary>
		/// Holds only the link back to its joint, and any element children are logged.
		/// </summary>
		public RigidRefNode(XmlNode rigidRef, JointNode joint) {
			Joint = joint;
			foreach (XmlNode n in rigidRef.ChildNodes) {
				if (n.GetType() != typeof(System.Xml.XmlElement)) continue; //ignore e.g. comments
				switch (n.Name) {
					default:
						log.Warn("Unparsed Node in RigidRef: " + n.Name);
						break;
				}
			}
		}
	}

}
