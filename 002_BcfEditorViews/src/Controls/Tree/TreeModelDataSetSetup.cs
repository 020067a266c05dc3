/*
 * Declares the schema of a tree layout data set named TreeModel. It has a Main table of tree-wide
 * settings: font, string format, measuring Graphics, indent, padding and the callbacks that map a
 * node object to text, image, hidden flag and children. It also has a Node table whose rows each
 * carry a node object. Most columns are computed by the private static functions at the end, each
 * wired to its inputs by access paths that read the row's own columns or columns reached over the
 * four relations. Values flow from the node object through text, size and visibility into visible
 * index, bounds and the aggregated child extents. Main supplies the shared horizontal layout of
 * expand indicator, image and text.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.Design;

namespace BcfEditor.Views.Controls.Tree
{
    /// <summary>
    /// A data set setup whose whole description is built by its constructor. Every computed column
    /// is backed by two members below: a BcfFunc wrapper that unpacks the parameter list by
    /// position, and a typed method ending in Bcf that does the work or hands it to Functions.
    /// </summary>
    public class TreeModelDataSetSetup:BcfDataSetSetup
    {
        /// <summary>
        /// Builds the setup in two steps. InitSetup fills the name, tables and relations first,
        /// then Initialized installs the transaction factory, so the instance is fully described
        /// once the constructor returns.
        /// </summary>
        public TreeModelDataSetSetup()
        {
            // InitSetup is static and receives the instance explicitly; it sets Name, Tables and
            // Relations on it before the factory is installed.
            InitSetup(this);
            Initialized();
        }

        /// <summary>
        /// Installs the factory delegate used for transactions. Each call of the delegate creates a
        /// new TreeModelTransactionFactory for the data set passed to it, so no factory instance is
        /// shared between data sets.
        /// </summary>
        private void Initialized()
        {
            CreateTransactionFactory = dataSet=>new TreeModelTransactionFactory(dataSet);
        }

        /// <summary>
        /// Describes both tables and all four relations. Columns and relations are referenced by
        /// string in BcfParameterAccessPath and BcfRelationStep, so renaming a column or relation
        /// here means updating every path that spells it, including those in the other table.
        /// </summary>
        private static void InitSetup(TreeModelDataSetSetup dss)
        {
            dss.Name="TreeModel";

            // Main holds settings shared by every node plus the horizontal layout derived from
            // them; Node holds per-node values. In this setup, relation steps built with true as
            // first argument are read as one value with GetValueUnchecked, while those built with
            // false are read as a sequence with GetValueEnumerableUnchecked in the wrappers below.
            dss.Tables = new List<BcfTableSetup>
            {
                new BcfTableSetup<TreeModelTableOptions>
                {
                    // Font, StringFormat and StringMeasureGraphics feed text measurement in
                    // Node.TextSize, and NodeIndent feeds Node.Bounds. ExpandIndicatorRectangle,
                    // ImageSize and Padding are settable inputs to the computed chain
                    // ImageLocation, ImageRectangle, TextLocation, which lays out expand
                    // indicator, image and text from left to right.
                    Name="Main",

                    Columns = new List<BcfColumnSetup>
                    {
                        new BcfReferenceTypeColumnSetup<Font,TreeModelColumnOptions>{Name="Font",AllowNull=true},
                        new BcfReferenceTypeColumnSetup<StringFormat,TreeModelColumnOptions>{Name="StringFormat",AllowNull=true},
                        new BcfReferenceTypeColumnSetup<Graphics,TreeModelColumnOptions>{Name="StringMeasureGraphics",AllowNull=true},
                        new BcfNotNullableValueTypeColumnSetup<int,TreeModelColumnOptions>{Name="NodeIndent",DefaultValue=0},

                        new BcfNotNullableValueTypeColumnSetup<Rectangle,TreeModelColumnOptions>
                        {
                            Name="ExpandIndicatorRectangle",DefaultValue=default(Rectangle)
                        },

                        new BcfNotNullableValueTypeColumnSetup<Point,TreeModelColumnOptions>
                        {
                            Name="ImageLocation",
                            DefaultValue=default(Point),
                            Function=new BcfFunctionSetup<Point>
                            {
                                Func=MainTableImageLocationFunction,
                                Parameters=new List<BcfParameterSetup>
                                {
                                    new BcfLinkedParameterSetup<Rectangle>
                                    {
                                        // ImageLocation reads this row's ExpandIndicatorRectangle
                                        // and Padding. The order here must match the positional
                                        // casts in MainTableImageLocationFunction: index 0 is a
                                        // Rectangle, index 1 a Padding.
                                        Name="ExpandIndicatorRectangle",
                                        ParameterAccessPath=new BcfParameterAccessPath("ExpandIndicatorRectangle")
                                    },
                                    new BcfLinkedParameterSetup<Padding>
                                    {
                                        Name="Padding",
                                        ParameterAccessPath=new BcfParameterAccessPath("Padding")
                                    },
                                }
                            }
                        },
                        new BcfNotNullableValueTypeColumnSetup<Size,TreeModelColumnOptions>{Name="ImageSize",DefaultValue = default(Size)},
                        new BcfNotNullableValueTypeColumnSetup<Rectangle,TreeModelColumnOptions>
                        {
                            Name="ImageRectangle",
                            DefaultValue=default(Rectangle),
                            Function=new BcfFunctionSetup<Rectangle>
                            {
                                Func=MainTableImageRectangleFunction,
                                Parameters=new List<BcfParameterSetup>
                                {
                                    new BcfLinkedParameterSetup<Point>
                                    {
                                        // ImageRectangle pairs the computed ImageLocation with the
                                        // settable ImageSize. The parameter names differ from the
                                        // columns they read; only the access path decides the
                                        // source.
                                        Name="Location",
                                        ParameterAccessPath=new BcfParameterAccessPath("ImageLocation")
                                    },
                                    new BcfLinkedParameterSetup<Size>
                                    {
                                        Name="Size",
                                        ParameterAccessPath=new BcfParameterAccessPath("ImageSize")
                                    },
                                }
                            }
                        },
                        new BcfNotNullableValueTypeColumnSetup<Point,TreeModelColumnOptions>
                        {
                            Name="TextLocation",
                            DefaultValue=default(Point),
                            Function=new BcfFunctionSetup<Point>
                            {
                                Func=MainTableTextLocationFunction,
                                Parameters=new List<BcfParameterSetup>
                                {
                                    new BcfLinkedParameterSetup<Rectangle>
                                    {
                                        // TextLocation starts after the computed ImageRectangle.
                                        // Changing ImageSize, Padding or ExpandIndicatorRectangle
                                        // therefore shifts the text of every node, because
                                        // Node.TextRectangle reads this column through
                                        // Main2AllNodes.
                                        Name="ImageRectangle",
                                        ParameterAccessPath=new BcfParameterAccessPath("ImageRectangle")
                                    },
                                    new BcfLinkedParameterSetup<Padding>
                                    {
                                        Name="Padding",
                                        ParameterAccessPath=new BcfParameterAccessPath("Padding")
                                    },
                                }
                            },
                        },

                        //functions
                        new BcfReferenceTypeColumnSetup<Func<object,string>,TreeModelColumnOptions>{Name="NodeObjectToTextFunc",AllowNull=true},
                        new BcfReferenceTypeColumnSetup<Func<object,Image>,TreeModelColumnOptions>{Name="NodeObjectToImageFunc",AllowNull=true},
                        new BcfNotNullableValueTypeColumnSetup<Padding,TreeModelColumnOptions>{Name="Padding",DefaultValue = default(Padding)},
                        new BcfReferenceTypeColumnSetup<Func<object,bool>,TreeModelColumnOptions>{Name="NodeObjectToHiddenFunc",AllowNull=true},
                        new BcfReferenceTypeColumnSetup<Func<object,object[]>,TreeModelColumnOptions>{Name="GetChildNodesFunc",AllowNull=true},
                    },
                    Rules = new List<BcfRuleSetup>
                    {
                        new BcfRuleSetup<TreeModelRuleOptions>
                        {
                            // The only rule on Main. It yields a fault message unless the node
                            // linked as active through ActiveNode2Main is visible.
                            Func=MainTable0Rule,
                            Parameters =new List<BcfParameterSetup>
                            {
                                new BcfNullableLinkedParameterSetup<bool>
                                {
                                    // Read as bool?, so a missing value arrives as null.
                                    // MainTable0Rule maps null to false, which reports it the same
                                    // way as an invisible active node.
                                    Name="visible",
                                    ParameterAccessPath=new BcfParameterAccessPath("Visible",new BcfRelationStep(true,"ActiveNode2Main",false)),
                                    TagCells=true
                                }
                            }
                        }
                    }
                },
                new BcfTableSetup<TreeModelTableOptions>
                {
                    Name="Node",
                    
                    Columns = new List<BcfColumnSetup>
                    {
                        new BcfReferenceTypeColumnSetup<object,TreeModelColumnOptions>{Name="NodeObject",AllowNull=true},

                        new BcfReferenceTypeColumnSetup<string,TreeModelColumnOptions>
                        {
                            Name="Text",
                            AllowNull=true,
                            Function=new BcfFunctionSetup<string>
                            {
                                Func=NodeTableTextFunction,
                                Parameters=new List<BcfParameterSetup>
                                {
                                    new BcfLinkedParameterSetup<Func<object,string>>
                                    {
                                        // Text is Main's NodeObjectToTextFunc, reached over
                                        // Main2AllNodes, applied to this row's NodeObject. It is
                                        // the first input of TextSize.
                                        Name="fn",
                                        ParameterAccessPath=new BcfParameterAccessPath("NodeObjectToTextFunc",new BcfRelationStep(true,"Main2AllNodes",false))
                                    },
                                    new BcfLinkedParameterSetup<object>
                                    {
                                        Name="obj",
                                        ParameterAccessPath=new BcfParameterAccessPath("NodeObject")
                                    }
                                }
                            },
                        },

                        new BcfNotNullableValueTypeColumnSetup<bool,TreeModelColumnOptions>
                        {
                            Name="Visible",
                            DefaultValue=false,
                            Function=new BcfFunctionSetup<bool>
                            {
                                Func=NodeTableVisibleFunction,
                                Parameters=new List<BcfParameterSetup>
                                {
                                    new BcfNullableLinkedParameterSetup<bool>
                                    {
                                        // Visible depends on the parent node's Visible and
                                        // Expanded, reached over Node2ChildNode, and on this row's
                                        // own Hidden. Both parent values are nullable, so a
                                        // missing parent value arrives as null instead of the
                                        // column default.
                                        Name="parentNodeIsVisible",
                                        ParameterAccessPath=new BcfParameterAccessPath("Visible",new BcfRelationStep(true,"Node2ChildNode",false))
                                    },
                                    new BcfNullableLinkedParameterSetup<bool>
                                    {
                                        Name="parentNodeIsExpanded",
                                        ParameterAccessPath=new BcfParameterAccessPath("Expanded",new BcfRelationStep(true,"Node2ChildNode",false))
                                    },
                                    new BcfLinkedParameterSetup<bool>
                                    {
                                        Name="hidden",
                                        ParameterAccessPath=new BcfParameterAccessPath("Hidden")
                                    }
                                }
                            }
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool,TreeModelColumnOptions>
                        {
                            Name="CanExpand",
                            DefaultValue=false,
                            Function=new BcfFunctionSetup<bool>
                            {
                                Func=NodeTableCanExpandFunction,
                                Parameters=new List<BcfParameterSetup>
                                {
                                    new BcfLinkedParameterSetup<Func<object,bool>>
                                    {
                                        // CanExpand combines Main's hidden and child-listing
                                        // callbacks with this node's object, its
                                        // ChildNodesInitialized flag and the Hidden values of all
                                        // its child rows. The children's values arrive as a
                                        // sequence because their Node2ChildNode step is built with
                                        // false. ChildNodesInitialized is a stored column with
                                        // default false that this setup does not compute.
                                        Name="nodeHiddenFunc",
                                        ParameterAccessPath=new BcfParameterAccessPath("NodeObjectToHiddenFunc",new BcfRelationStep(true,"Main2AllNodes",false))
                                    },
                                    new BcfLinkedParameterSetup<bool>
                                    {
                                        Name="childNodesInitialized",
                                        ParameterAccessPath=new BcfParameterAccessPath("ChildNodesInitialized")
                                    },
                                    new BcfLinkedParameterSetup<bool>
                                    {
                                        Name="childNodesHidden",
                                        ParameterAccessPath=new BcfParameterAccessPath("Hidden",new BcfRelationStep(false,"Node2ChildNode",false))
                                    },
                                    new BcfLinkedParameterSetup<Func<object,object[]>>
                                    {
                                        Name="getChildNodesFunc",
                                        ParameterAccessPath=new BcfParameterAccessPath("GetChildNodesFunc",new BcfRelationStep(true,"Main2AllNodes",false))
                                    },
                                    new BcfLinkedParameterSetup<object>
                                    {
                                        Name="nodeObject",
                                        ParameterAccessPath=new BcfParameterAccessPath("NodeObject")
                                    }
                                }
                            }
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool,TreeModelColumnOptions>
                        {
                            Name="Expanded",
                            DefaultValue=false,
                            Trigger=ExpandColumnSetter.CreateExpandTrigger()
                        },
                        new BcfNotNullableValueTypeColumnSetup<bool,TreeModelColumnOptions>{Name="ChildNodesInitialized",DefaultValue=false},

                        new BcfReferenceTypeColumnSetup<Image,TreeModelColumnOptions>
                        {
                            Name="Image",
                            AllowNull=true,
                            Function=new BcfFunctionSetup<Image>
                            {
                                Func=NodeTableImageFunction,
                                Parameters=new List<BcfParameterSetup>
                                {
                                    new BcfLinkedParameterSetup<Func<object,Image>>
                                    {
                                        // Image is Main's NodeObjectToImageFunc applied to
                                        // NodeObject, the same pattern as Text. Both the column
                                        // and the callback allow null.
                                        Name="fn",
                                        ParameterAccessPath=new BcfParameterAccessPath("NodeObjectToImageFunc",new BcfRelationStep(true,"Main2AllNodes",false))
                                    },
                                    new BcfLinkedParameterSetup<object>
                                    {
                                        Name="obj",
                                        ParameterAccessPath=new BcfParameterAccessPath("NodeObject")
                                    }
                                }
                            },
                        },

                        new BcfNotNullableValueTypeColumnSetup<Size,TreeModelColumnOptions>
                        {
                            Name="TextSize",
                            DefaultValue=default(Size),
                            Function=new BcfFunctionSetup<Size>
                            {
                                Func=NodeTableTextSizeFunction,
                                Parameters =new List<BcfParameterSetup>
                                {
                                    new BcfLinkedParameterSetup<string>
                                    {
                                        // TextSize measures this row's Text with the Font,
                                        // StringFormat and StringMeasureGraphics stored on Main.
                                        // The wrapper binds these by position, so the parameter
                                        // named grapthics must stay third.
                                        Name="text",
                                        ParameterAccessPath=new BcfParameterAccessPath("Text")
                                    },
                                    new BcfLinkedParameterSetup<StringFormat>
                                    {
                                        Name="stringFormat",
                                        ParameterAccessPath=new BcfParameterAccessPath("StringFormat",new BcfRelationStep(true,"Main2AllNodes",false))
                                    },
                                    new BcfLinkedParameterSetup<Graphics>
                                    {
                                        Name="grapthics",
                                        ParameterAccessPath=new BcfParameterAccessPath("StringMeasureGraphics",new BcfRelationStep(true,"Main2AllNodes",false))
                                    },
                                    new BcfLinkedParameterSetup<Font>
                                    {
                                        Name="font",
                                        ParameterAccessPath=new BcfParameterAccessPath("Font",new BcfRelationStep(true,"Main2AllNodes",false)),
                                    },
                                }
                            }
                        },
                        new BcfNotNullableValueTypeColumnSetup<Rectangle,TreeModelColumnOptions>
                        {
                            Name="Bounds",
                            DefaultValue=default(Rectangle),
                            Function=new BcfFunctionSetup<Rectangle>
                            {
                                Func=NodeTableBoundsFunction,
                                Parameters=new List<BcfParameterSetup>
                                {
                                    new BcfNullableLinkedParameterSetup<Rectangle>
                                    {
                                        // Bounds places a node. Its x is the parent's Bounds left
                                        // edge plus Main's NodeIndent, its y is the Top of this
                                        // row's VisibleIndex, and its size is the row's Size.
                                        // Parent bounds and indent are nullable and fall back to
                                        // an empty rectangle and 0 in NodeTableBoundsFunction.
                                        Name="parentBounds",
                                        ParameterAccessPath=new BcfParameterAccessPath("Bounds",new BcfRelationStep(true,"Node2ChildNode",false))
                                    },
                                    new BcfNullableLinkedParameterSetup<int>
                                    {
                                        Name="nodeIndent",
                                        ParameterAccessPath=new BcfParameterAccessPath("NodeIndent",new BcfRelationStep(true,"Main2AllNodes",false))
                                    },
                                    new BcfLinkedParameterSetup<Size>
                                    {
                                        Name="size",
                                        ParameterAccessPath=new BcfParameterAccessPath("Size"),
                                    },
                                    new BcfLinkedParameterSetup<VisibleIndex>
                                    {
                                        Name="visibleIndex",
                                        ParameterAccessPath=new BcfParameterAccessPath("VisibleIndex")
                                    },
                                    new BcfLinkedParameterSetup<bool>
                                    {
                                        Name="visible",
                                        ParameterAccessPath=new BcfParameterAccessPath("Visible")
                                    },
                                }
                            }
                        },
                        new BcfNotNullableValueTypeColumnSetup<Size,TreeModelColumnOptions>
                        {
                            Name="Size",
                            DefaultValue=default(Size),
                            Function=new BcfFunctionSetup<Size>
                            {
                                Func=NodeTableSizeFunction,
                                Parameters=new List<BcfParameterSetup>
                                {
                                    new BcfLinkedParameterSetup<Rectangle>
                                    {
                                        // Size merges this node's TextRectangle with the image
                                        // rectangle, expand indicator rectangle and padding shared
                                        // through Main. The three Main values are nullable and
                                        // default to empty values when missing.
                                        Name="textRectangle",
                                        ParameterAccessPath=new BcfParameterAccessPath("TextRectangle")
                                    },
                                    new BcfNullableLinkedParameterSetup<Rectangle>
                                    {
                                        Name="imageRectangle",
                                        ParameterAccessPath=new BcfParameterAccessPath("ImageRectangle",new BcfRelationStep(true,"Main2AllNodes",false))
                                    },
                                    new BcfNullableLinkedParameterSetup<Rectangle>
                                    {
                                        Name="expandIndicatorRectangle",
                                        ParameterAccessPath=new BcfParameterAccessPath("ExpandIndicatorRectangle",new BcfRelationStep(true,"Main2AllNodes",false))
                                    },
                                    new BcfNullableLinkedParameterSetup<Padding>
                                    {
                                        Name="padding",
                                        ParameterAccessPath=new BcfParameterAccessPath("Padding",new BcfRelationStep(true,"Main2AllNodes",false))
                                    }
                                }
                            },
                        },
                        new BcfNotNullableValueTypeColumnSetup<Rectangle,TreeModelColumnOptions>
                        {
                            Name="TextRectangle",
                            DefaultValue=default(Rectangle),
                            Function=new BcfFunctionSetup<Rectangle>
                            {
                                Func=NodeTableTextRectangleFunction,
                                Parameters=new List<BcfParameterSetup>
                                {
                                    new BcfNullableLinkedParameterSetup<Point>
                                    {
                                        // TextRectangle is Main's shared TextLocation at this
                                        // node's own TextSize. Every node gets the same text
                                        // location, and only the size differs between nodes.
                                        Name="Location",
                                        ParameterAccessPath=new BcfParameterAccessPath("TextLocation",new BcfRelationStep(true,"Main2AllNodes",false))
                                    },
                                    new BcfLinkedParameterSetup<Size>
                                    {
                                        Name="Size",
                                        ParameterAccessPath=new BcfParameterAccessPath("TextSize")
                                    }
                                }
                            },
                        },
                        new BcfReferenceTypeColumnSetup<VisibleIndex,TreeModelColumnOptions>
                        {
                            Name="VisibleIndex",
                            AllowNull=true,
                            Function=new BcfFunctionSetup<VisibleIndex>
                            {
                                Func=NodeTableVisibleIndexFunction,
                                Parameters =new List<BcfParameterSetup>
                                {
                                    new BcfLinkedParameterSetup<VisibleIndex>
                                    {
                                        // VisibleIndex reads the parent's VisibleIndex, the
                                        // previous sibling's PrevInclusive, and the node's own
                                        // Visible and Size. It also reads the cell being computed:
                                        // the computed parameter fetches row.Cells[fn.Column], so
                                        // Functions.VisibleIndex receives the cell of this very
                                        // column.
                                        Name="parentVisibleIndex",
                                        ParameterAccessPath=new BcfParameterAccessPath("VisibleIndex",new BcfRelationStep(true,"Node2ChildNode",false))
                                    },
                                    new BcfLinkedParameterSetup<VisibleIndex>
                                    {
                                        Name="previousVisibleIndexMax",
                                        ParameterAccessPath=new BcfParameterAccessPath("PrevInclusive",new BcfRelationStep(true,"Node2PreviousSibling",false))
                                    },
                                    new BcfLinkedParameterSetup<bool>
                                    {
                                        Name="visible",
                                        ParameterAccessPath=new BcfParameterAccessPath("Visible")
                                    },
                                    new BcfLinkedParameterSetup<Size>
                                    {
                                        Name="size",
                                        ParameterAccessPath=new BcfParameterAccessPath("Size")
                                    },
                                    new BcfComputedFunctionParameterSetup<BcfCell>
                                    {
                                        Name="currentCell",
                                        GetValueFunc=(fn,row)=>row.Cells[fn.Column]
                                    },
                                }
                            }
                        },
                        new BcfReferenceTypeColumnSetup<VisibleIndex,TreeModelColumnOptions>
                        {
                            Name="ClientVisibleIndexMax",
                            AllowNull=true,
                            Function=new BcfFunctionSetup<VisibleIndex>
                            {
                                Func=NodeTableClientVisibleIndexMaxFunction,
                                Parameters =new List<BcfParameterSetup>
                                {
                                    new BcfLinkedParameterSetup<VisibleIndex>
                                    {
                                        // ClientVisibleIndexMax folds this node's VisibleIndex
                                        // with the ClientVisibleIndexMax of every child row. It
                                        // recurses through the same column over Node2ChildNode, so
                                        // each node's value depends on its whole subtree.
                                        Name="visibleIndex",
                                        ParameterAccessPath=new BcfParameterAccessPath("VisibleIndex")
                                    },
                                    new BcfLinkedParameterSetup<VisibleIndex>
                                    {
                                        Name="clientVisibleIndex",
                                        ParameterAccessPath=new BcfParameterAccessPath("ClientVisibleIndexMax",new BcfRelationStep(false,"Node2ChildNode",false))
                                    },
                                    new BcfLinkedParameterSetup<bool>
                                    {
                                        Name="visible",
                                        ParameterAccessPath=new BcfParameterAccessPath("Visible")
                                    }
                                }
                            }
                        },

                        new BcfNotNullableValueTypeColumnSetup<bool,TreeModelColumnOptions>
                        {
                            Name="Hidden",
                            DefaultValue=false,
                            Function=new BcfFunctionSetup<bool>
                            {
                                Func=NodeTableHiddenFunction,
                                Parameters=new List<BcfParameterSetup>
                                {
                                    new BcfLinkedParameterSetup<Func<object,bool>>
                                    {
                                        // Hidden is Main's NodeObjectToHiddenFunc applied to
                                        // NodeObject. It feeds this node's Visible and, as one
                                        // element of the children's sequence, the parent's
                                        // CanExpand.
                                        Name="fn",
                                        ParameterAccessPath=new BcfParameterAccessPath("NodeObjectToHiddenFunc",new BcfRelationStep(true,"Main2AllNodes",false))
                                    },
                                    new BcfLinkedParameterSetup<object>
                                    {
                                        Name="obj",
                                        ParameterAccessPath=new BcfParameterAccessPath("NodeObject")
                                    }
                                }
                            }
                        },
                        new BcfNotNullableValueTypeColumnSetup<Rectangle,TreeModelColumnOptions>
                        {
                            Name="ClientBounds",
                            DefaultValue=default(Rectangle),
                            Function=new BcfFunctionSetup<Rectangle>
                            {
                                Func=NodeTableClientBoundsFunction,
                                Parameters =new List<BcfParameterSetup>
                                {
                                    new BcfLinkedParameterSetup<Rectangle>
                                    {
                                        // ClientBounds combines this node's Bounds with the
                                        // ClientBounds of all child rows. Like
                                        // ClientVisibleIndexMax, it recurses down the subtree
                                        // through its own column.
                                        Name="bounds",
                                        ParameterAccessPath=new BcfParameterAccessPath("Bounds")
                                    },
                                    new BcfLinkedParameterSetup<Rectangle>
                                    {
                                        Name="clientBounds",
                                        ParameterAccessPath=new BcfParameterAccessPath("ClientBounds",new BcfRelationStep(false,"Node2ChildNode",false))
                                    },
                                    new BcfLinkedParameterSetup<bool>
                                    {
                                        Name="visible",
                                        ParameterAccessPath=new BcfParameterAccessPath("Visible")
                                    }
                                }
                            }
                        },

                        new BcfReferenceTypeColumnSetup<VisibleIndex,TreeModelColumnOptions>
                        {
                            Name="PrevInclusive",
                            AllowNull=true,
                            Function=new BcfFunctionSetup<VisibleIndex>
                            {
                                Func=NodeTablePrevInclusiveFunction,
                                Parameters=new List<BcfParameterSetup>
                                {
                                    new BcfLinkedParameterSetup<VisibleIndex>
                                    {
                                        // PrevInclusive reads the same column on the previous
                                        // sibling, forming a chain along Node2PreviousSibling,
                                        // together with this node's ClientVisibleIndexMax. The
                                        // next sibling's VisibleIndex reads the result as
                                        // previousVisibleIndexMax.
                                        Name="PrevInclusive",
                                        ParameterAccessPath=new BcfParameterAccessPath("PrevInclusive",new BcfRelationStep(true,"Node2PreviousSibling",false))
                                    },
                                    new BcfLinkedParameterSetup<VisibleIndex>
                                    {
                                        Name="ChildMax",
                                        ParameterAccessPath=new BcfParameterAccessPath("ClientVisibleIndexMax")
                                    }
                                }
                            }
                        },
                    }
                }
            };
            
            // Main2AllNodes links Main to every node, and ActiveNode2Main links one node to Main
            // as its parent. Node2ChildNode and Node2PreviousSibling are self relations on Node
            // that give the tree structure and the sibling order used by the computed columns.
            dss.Relations = new List<BcfRelationSetup>
            {
                new BcfRelationSetup<TreeModelRelationOptions>
                {
                    // These relation names are referenced by string from the BcfRelationStep
                    // instances above, so a rename must be repeated there.
                    Name="Main2AllNodes",
                    ParentTable="Main",
                    ChildTable="Node",
                    UpdateRule=BcfRelationRule.Cascade,
                    DeleteRule=BcfRelationRule.Cascade
                },
                new BcfRelationSetup<TreeModelRelationOptions>
                {
                    Name="ActiveNode2Main",
                    ParentTable="Node",
                    ChildTable="Main",
                    UpdateRule=BcfRelationRule.Cascade,
                    DeleteRule=BcfRelationRule.SetNull
                },
                new BcfRelationSetup<TreeModelRelationOptions>
                {
                    Name="Node2ChildNode",
                    ParentTable="Node",
                    ChildTable="Node",
                    UpdateRule=BcfRelationRule.Cascade,
                    DeleteRule=BcfRelationRule.SetNull
                },
                new BcfRelationSetup<TreeModelRelationOptions>
                {
                    Name="Node2PreviousSibling",
                    ParentTable="Node",
                    ChildTable="Node",
                    UpdateRule=BcfRelationRule.Cascade,
                    DeleteRule=BcfRelationRule.SetNull
                }
            };
        }

        //Main
        private static readonly BcfFunc<Point> MainTableImageLocationFunction=(parameters,row)=>MainTableImageLocationFunctionBcf(
            ((IBcfParameter<Rectangle>)parameters[0]).GetValueUnchecked(row),
            ((IBcfParameter<Padding>)parameters[1]).GetValueUnchecked(row)
        );
        /// <summary>
        /// Places the image after the expand indicator. Its x is the indicator's right edge plus
        /// the larger of the left and right padding, and its y is the top padding. Example: an
        /// indicator at X=0 with Width=16, and Padding Left=2, Right=4, Top=3, gives Right=16, then
        /// 16+4=20, so the result is (20, 3).
        /// </summary>
        private static Point MainTableImageLocationFunctionBcf(Rectangle ExpandIndicatorRectangle,Padding Padding)
        {
            // Math.Max adds a single gap the size of the wider side, not the sum of both sides.
            return new Point(ExpandIndicatorRectangle.Right+Math.Max(Padding.Left,Padding.Right),Padding.Top);
        }

        /// <summary>
        /// Every wrapper casts parameters by position to the types declared in the setup and reads
        /// them for the row. Changing the order or type of a Parameters list needs the matching
        /// change in its wrapper, or the cast fails at run time.
        /// </summary>
        private static readonly BcfFunc<Rectangle> MainTableImageRectangleFunction= (parameters, row)=>
            MainTableImageRectangleFunctionBcf(
                ((IBcfParameter<Point>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<Size>)parameters[1]).GetValueUnchecked(row)
            );
        /// <summary>
        /// Pairs the computed location with the configured ImageSize. Continuing the example, a
        /// 16x16 image at (20, 3) gives a rectangle whose Right is 36.
        /// </summary>
        private static Rectangle MainTableImageRectangleFunctionBcf(Point Location,Size Size)
        {
            return new Rectangle(Location,Size);
        }

        /// <summary>
        /// Parameter 0 is the computed ImageRectangle and parameter 1 is Main's Padding.
        /// </summary>
        private static readonly BcfFunc<Point> MainTableTextLocationFunction=(parameters, row)=>MainTableTextLocationFunctionBcf(
            ((IBcfParameter<Rectangle>)parameters[0]).GetValueUnchecked(row),
            ((IBcfParameter<Padding>)parameters[1]).GetValueUnchecked(row)
        );
        /// <summary>
        /// Applies the image rule one step further: the text starts at the image's right edge plus
        /// the larger horizontal padding, at the top padding. With ImageRectangle Right=36 and the
        /// padding above, 36+4 gives a text location of (40, 3).
        /// </summary>
        private static Point MainTableTextLocationFunctionBcf(Rectangle ImageRectangle,Padding Padding)
        {
            return new Point(ImageRectangle.Right+Math.Max(Padding.Left,Padding.Right),Padding.Top);
        }

        //Node
        private static readonly BcfFunc<string> NodeTableTextFunction= (parameters, row)=>
            NodeTableTextFunctionBcf(
                ((IBcfParameter<Func<object,string>>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<object>)parameters[1]).GetValueUnchecked(row)
            );
        /// <summary>
        /// Invokes Main's text callback on the node object and returns its result unchanged. A null
        /// result is allowed, since the Text column allows null.
        /// </summary>
        private static string NodeTableTextFunctionBcf(Func<object,string> fn,object obj)
        {
            return fn(obj);
        }
        
        /// <summary>
        /// Reads parent Visible and parent Expanded as bool? and the row's own Hidden as a plain
        /// bool, matching the nullable and non-nullable parameter setups.
        /// </summary>
        private static readonly BcfFunc<bool> NodeTableVisibleFunction= (parameters, row)=>
            NodeTableVisibleFunctionBcf(((IBcfParameter<bool?>)parameters[0]).GetValueUnchecked(row),((IBcfParameter<bool?>)parameters[1]).GetValueUnchecked(row),((IBcfParameter<bool>)parameters[2]).GetValueUnchecked(row));
        /// <summary>
        /// The visibility rule itself lives in Functions.NodeIsVisible. Here a null parent Expanded
        /// becomes false, while a null parent Visible is passed on unchanged, leaving its
        /// interpretation to NodeIsVisible.
        /// </summary>
        private static bool NodeTableVisibleFunctionBcf(bool? parentNodeIsVisible,bool? parentNodeIsExpanded,bool hidden)
        {
            return Functions.NodeIsVisible(parentNodeIsVisible,parentNodeIsExpanded==true,hidden);
        }

        /// <summary>
        /// Index 2 is read with GetValueEnumerableUnchecked because childNodesHidden collects
        /// Hidden from all child rows; the other four parameters are single values.
        /// </summary>
        private static readonly BcfFunc<bool> NodeTableCanExpandFunction= (parameters, row)=>
            NodeTableCanExpandFunctionBcf(((IBcfParameter<Func<object,bool>>)parameters[0]).GetValueUnchecked(row),((IBcfParameter<bool>)parameters[1]).GetValueUnchecked(row),((IBcfParameter<bool>)parameters[2]).GetValueEnumerableUnchecked(row),((IBcfParameter<Func<object,object[]>>)parameters[3]).GetValueUnchecked(row),((IBcfParameter<object>)parameters[4]).GetValueUnchecked(row));
        /// <summary>
        /// Forwards to Functions.CanExpand with the arguments reordered: both callbacks first, then
        /// the initialized flag, the children's Hidden values and the node object.
        /// </summary>
        private static bool NodeTableCanExpandFunctionBcf(Func<object,bool> nodeHiddenFunc,bool childNodesInitialized,IEnumerable<bool> childNodesHidden,Func<object,object[]> getChildNodesFunc,object nodeObject)
        {
            return Functions.CanExpand(nodeHiddenFunc,getChildNodesFunc,childNodesInitialized,childNodesHidden,nodeObject);
        }

        /// <summary>
        /// Parameter 0 is Main's image callback and parameter 1 is this row's NodeObject.
        /// </summary>
        private static readonly BcfFunc<Image> NodeTableImageFunction= (parameters, row)=>
            NodeTableImageFunctionBcf(
                ((IBcfParameter<Func<object,Image>>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<object>)parameters[1]).GetValueUnchecked(row)
            );
        /// <summary>
        /// Same as the text function but for the image callback; the result is stored in the
        /// nullable Image column as returned.
        /// </summary>
        private static Image NodeTableImageFunctionBcf(Func<object,Image>fn,object obj)
        {
            return fn(obj);
        }

        /// <summary>
        /// Text comes from the row; the format, Graphics and font come from Main through
        /// Main2AllNodes.
        /// </summary>
        private static readonly BcfFunc<Size> NodeTableTextSizeFunction=(parameters,row)=>
            NodeTableTextSizeFunctionBcf(
                ((IBcfParameter<string>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<StringFormat>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<Graphics>)parameters[2]).GetValueUnchecked(row),
                ((IBcfParameter<Font>)parameters[3]).GetValueUnchecked(row)
            );
        /// <summary>
        /// The argument order changes here: Functions.NodeTextSize takes text, font, stringFormat
        /// and then grapthics.
        /// </summary>
        private static Size NodeTableTextSizeFunctionBcf(string text,StringFormat stringFormat,Graphics grapthics,Font font)
        {
            return Functions.NodeTextSize(text,font,stringFormat,grapthics);
        }

        /// <summary>
        /// A null parent Bounds becomes default(Rectangle), whose Left is 0, and a null indent
        /// becomes 0. A node without these values is then placed at x 0.
        /// </summary>
        private static readonly BcfFunc<Rectangle> NodeTableBoundsFunction=(parameters,row)=>
            NodeTableBoundsFunctionBcf(
                ((IBcfParameter<Rectangle?>)parameters[0]).GetValueUnchecked(row)??default(Rectangle),
                ((IBcfParameter<int?>)parameters[1]).GetValueUnchecked(row)??0,
                ((IBcfParameter<Size>)parameters[2]).GetValueUnchecked(row),
                ((IBcfParameter<VisibleIndex>)parameters[3]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[4]).GetValueUnchecked(row)
            );
        /// <summary>
        /// Computes a node's own rectangle from its parent's left edge, the shared indent, its
        /// VisibleIndex Top and its Size.
        /// </summary>
        private static Rectangle NodeTableBoundsFunctionBcf(Rectangle parentBounds,int nodeIndent,Size size,VisibleIndex visibleIndex,bool visible)
        {
            // An invisible node gets Rectangle.Empty whatever its size or index. That empty
            // rectangle is what the parent's ClientBounds then receives among its children's
            // values.
            if(!visible) return Rectangle.Empty;
            // Example: parent Left 10 and NodeIndent 18 give x 28. The y is the Top of the node's
            // VisibleIndex, and the width and height are the computed Size.
            return new Rectangle(new Point(parentBounds.Left+nodeIndent,visibleIndex.Top),size);
        }

        /// <summary>
        /// Main's image rectangle, indicator rectangle and padding are read as nullable. Each
        /// missing value falls back to its default, an empty rectangle or zero padding, before
        /// Functions.NodeSize combines them.
        /// </summary>
        private static readonly BcfFunc<Size> NodeTableSizeFunction=(parameters,row)=>
            NodeTableSizeFunctionBcf(
                ((IBcfParameter<Rectangle>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<Rectangle?>)parameters[1]).GetValueUnchecked(row)??default(Rectangle),
                ((IBcfParameter<Rectangle?>)parameters[2]).GetValueUnchecked(row)??default(Rectangle),
                ((IBcfParameter<Padding?>)parameters[3]).GetValueUnchecked(row)??default(Padding)
            );
        /// <summary>
        /// Delegates to Functions.NodeSize, passing the text, image and indicator rectangles and
        /// the padding in the order declared in the setup.
        /// </summary>
        private static Size NodeTableSizeFunctionBcf(Rectangle textRectangle,Rectangle imageRectangle,Rectangle expandIndicatorRectangle,Padding padding)
        {
            return Functions.NodeSize(textRectangle,imageRectangle,expandIndicatorRectangle,padding);
        }

        /// <summary>
        /// A null TextLocation from Main falls back to (0, 0), so the text is then placed at the
        /// origin with its measured size.
        /// </summary>
        private static readonly BcfFunc<Rectangle> NodeTableTextRectangleFunction=(parameters,row)=>
            NodeTableTextRectangleFunctionBcf(
                ((IBcfParameter<Point?>)parameters[0]).GetValueUnchecked(row)??default(Point),
                ((IBcfParameter<Size>)parameters[1]).GetValueUnchecked(row)
            );
        /// <summary>
        /// Builds the text rectangle from Main's shared location and this node's measured TextSize.
        /// </summary>
        private static Rectangle NodeTableTextRectangleFunctionBcf(Point Location,Size Size)
        {
            return new Rectangle(Location,Size);
        }

        /// <summary>
        /// Index 4 is the computed currentCell parameter, which resolves to this row's own
        /// VisibleIndex cell. The other four indices are linked parameters read as single values.
        /// </summary>
        private static readonly BcfFunc<VisibleIndex> NodeTableVisibleIndexFunction=(parameters,row)=>
            NodeTableVisibleIndexFunctionBcf(
                ((IBcfParameter<VisibleIndex>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<VisibleIndex>)parameters[1]).GetValueUnchecked(row),
                ((IBcfParameter<bool>)parameters[2]).GetValueUnchecked(row),
                ((IBcfParameter<Size>)parameters[3]).GetValueUnchecked(row),
                ((IBcfParameter<BcfCell>)parameters[4]).GetValueUnchecked(row)
            );
        /// <summary>
        /// Delegates entirely to Functions.VisibleIndex. The result is a reference that may be
        /// null, as the VisibleIndex column allows null.
        /// </summary>
        private static VisibleIndex NodeTableVisibleIndexFunctionBcf(VisibleIndex parentVisibleIndex,VisibleIndex previousVisibleIndexMax,bool visible,Size size,BcfCell currentCell)
        {
            return Functions.VisibleIndex(parentVisibleIndex,previousVisibleIndexMax,visible,size,currentCell);
        }

        /// <summary>
        /// clientVisibleIndex is read as a sequence, one value per child row over Node2ChildNode.
        /// </summary>
        private static readonly BcfFunc<VisibleIndex> NodeTableClientVisibleIndexMaxFunction=(parameters,row)=>
            NodeTableClientVisibleIndexMaxFunctionBcf(
                ((IBcfParameter<VisibleIndex>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<VisibleIndex>)parameters[1]).GetValueEnumerableUnchecked(row),
                ((IBcfParameter<bool>)parameters[2]).GetValueUnchecked(row)
            );
        /// <summary>
        /// Functions.ClientVisibleIndex combines the node's own index, its children's maxima and
        /// its visibility; the result becomes this node's ClientVisibleIndexMax.
        /// </summary>
        private static VisibleIndex NodeTableClientVisibleIndexMaxFunctionBcf(VisibleIndex visibleIndex,IEnumerable<VisibleIndex> clientVisibleIndex,bool visible)
        {
            return Functions.ClientVisibleIndex(visibleIndex,clientVisibleIndex,visible);
        }

        /// <summary>
        /// Parameter 0 is Main's hidden callback and parameter 1 is this row's NodeObject.
        /// </summary>
        private static readonly BcfFunc<bool> NodeTableHiddenFunction= (parameters, row)=>
            NodeTableHiddenFunctionBcf(
                ((IBcfParameter<Func<object,bool>>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<object>)parameters[1]).GetValueUnchecked(row)
            );
        /// <summary>
        /// Applies Main's hidden callback to the node object. The same callback also reaches
        /// CanExpand as nodeHiddenFunc.
        /// </summary>
        private static bool NodeTableHiddenFunctionBcf(Func<object,bool> fn,object obj)
        {
            return fn(obj);
        }

        /// <summary>
        /// clientBounds is read as a sequence, one rectangle per child row.
        /// </summary>
        private static readonly BcfFunc<Rectangle> NodeTableClientBoundsFunction= (parameters, row)=>
            NodeTableClientBoundsFunctionBcf(
                ((IBcfParameter<Rectangle>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<Rectangle>)parameters[1]).GetValueEnumerableUnchecked(row),
                ((IBcfParameter<bool>)parameters[2]).GetValueUnchecked(row)
            );
        /// <summary>
        /// Combines own Bounds, the children's ClientBounds and visibility through
        /// Functions.ClientBounds. Invisible nodes have empty Bounds, so the sequence passed in can
        /// contain empty rectangles.
        /// </summary>
        private static Rectangle NodeTableClientBoundsFunctionBcf(Rectangle bounds,IEnumerable<Rectangle> clientBounds,bool visible)
        {
            return Functions.ClientBounds(bounds,clientBounds,visible);
        }

        /// <summary>
        /// Parameter 0 is the previous sibling's PrevInclusive and parameter 1 is this row's
        /// ClientVisibleIndexMax.
        /// </summary>
        private static readonly BcfFunc<VisibleIndex> NodeTablePrevInclusiveFunction= (parameters, row)=>
            NodeTablePrevInclusiveFunctionBcf(
                ((IBcfParameter<VisibleIndex>)parameters[0]).GetValueUnchecked(row),
                ((IBcfParameter<VisibleIndex>)parameters[1]).GetValueUnchecked(row)
            );
        /// <summary>
        /// Carries the most recent non-null maximum along the sibling chain. Example: for siblings
        /// A, B and C where B's ClientVisibleIndexMax is null, B's PrevInclusive equals A's value,
        /// so C's VisibleIndex still reads the last value produced before it.
        /// </summary>
        private static VisibleIndex NodeTablePrevInclusiveFunctionBcf(VisibleIndex PrevInclusive,VisibleIndex ChildMax)
        {
            // Prefers this node's own maximum. For a node with neither its own value nor a
            // previous sibling's value, both operands are null and the result is null, which the
            // column allows.
            return ChildMax??PrevInclusive;
        }

        //Main rules
        private static readonly BcfFunc<BcfFaultMessage> MainTable0Rule = (parameters, row) =>
            MainTable0RuleBcf(((IBcfParameter<bool?>)parameters[0]).GetValueUnchecked(row)??false);
            
        /// <summary>
        /// Rule check for the active node's visibility. The wrapper has already turned a missing
        /// value into false.
        /// </summary>
        private static BcfFaultMessage MainTable0RuleBcf(bool visible)
        {
            // A non-null BcfFaultMessage marks the rule as failed when the active node is not
            // visible or no value was found.
            if(!visible) return new BcfFaultMessage("");
            // Null means the rule passes; this happens only when the active node's Visible is
            // true.
            return null;
        }
    }
}
