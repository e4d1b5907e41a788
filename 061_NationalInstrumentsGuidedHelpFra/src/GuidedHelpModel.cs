using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.IO;
using System.Xml.Serialization;
using System.Linq;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.GuidedHelpFramework.Interfaces;
using NationalInstruments.GuidedHelpFramework.Model.Interfaces;


namespace NationalInstruments.GuidedHelpFramework.Model
{
	/// <summary>
	/// Model class for Act files
	/// </summary>
	[Export]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class GuidedHelpModel : Content, INotifyPropertyChanged, ISlideModelChanged,
		IPartImportsSatisfiedNotification
	{
		/// <summary>
		/// Slides property name
		/// </summary>
		public const string SlidesPropertyName = "Slides";
		/// <summary>
		/// Starts null; the constructor assigns through the Slides setter so that handler wiring
		/// runs from the start.
		/// </summary>
		private ObservableCollection<Slide> _slides = null;

		/// <summary>
		/// Serializer/deserializer of MEF objects
		/// </summary>
		[Import(typeof(MEFAndSerializationHelper))]
		public MEFAndSerializationHelper MEFAndSerializationHelper { get; set; }

		/// <summary>
		/// Signing Helper
		/// </summary>
		[Import]
		public SigningHelper SigningHelper { get; set; }

		/// <summary>
		/// Path Helper
		/// </summary>
		[Import]
		public IRelativePathSupport RelativePathSupport { get; set; }

		/// <summary>
		/// Project Media Size Helper.  Publishes current projects media size based on configuration file.
		/// </summary>
		[Import]
		public ProjectMediaSizeHelper ProjectMediaSizeHelper { get; set; }

		/// <summary>
		/// Import for access to tokens
		/// </summary>
		[Import(typeof(IConfigTokens))]
		public IConfigTokens ConfigTokens { get; set; }

		/// <summary>
		/// Gets or sets the media dictionary.
		/// </summary>
		/// <value>
		/// The media dictionary.
		/// </value>
		public MediaDictionary MediaDictionary { get; private set; }

		/// <summary>
		/// Gets or sets the slides.
		/// </summary>
		/// <value>
		/// The slides.
		/// </value>
		public ObservableCollection<Slide> Slides
		{
			get { return _slides; }
			set
			{
				// Reassigning the same collection does nothing, so slides are not verified again
				// and handlers are not attached twice.
				if (_slides == value)
				{
					return;
				}

				// Detach from the old collection before replacing it, or a discarded collection
				// would keep forwarding add and remove events into this model.
				if (Slides != null)
				{
					Slides.CollectionChanged -= Slides_CollectionChanged;
					foreach (Slide slide in Slides)
					{
						slide.RemoveModelChangedHandlers();
						slide.SlideModelChanged -= Slide_SlideModelChanged;
					}
				}

				_slides = value;

				if (Slides != null)
				{
					// Every incoming slide is checked against its stored signature. A slide that
					// fails verification has its Signature set to null, so the generator leaves
					// the attribute out when writing.
					foreach (Slide slide in _slides)
					{
						slide.SlideProperties.IsSigned = CheckSlideSignature(slide);
						if (!slide.SlideProperties.IsSigned)
						{
							slide.SlideProperties.Signature = null;
						}
						// Slides already in the collection raise no Add event, so their handlers
						// are attached here; later additions are handled in
						// Slides_CollectionChanged.
						slide.AddModelChangedHandlers();
						slide.SlideModelChanged += Slide_SlideModelChanged;
					}

					Slides.CollectionChanged += Slides_CollectionChanged;
				}

				RaisePropertyChanged(SlidesPropertyName);
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="GuidedHelpModel"/> class.
		/// </summary>
		public GuidedHelpModel()
		{
			// The collection is empty, so no signature check runs before SigningHelper has been
			// imported.
			Slides = new ObservableCollection<Slide>();
		}

		/// <summary>
		/// Called after all imports have been satisfied and before the part is returned from a catalog.
		/// Used to bring up values in Ctor.
		/// </summary>
		public void OnImportsSatisfied()
		{
			// Imports are not set when the constructor runs, so the MediaDictionary is created
			// here. Until this call it is null.
			ProjectMediaSizeHelper.GuidedHelpModel = this;
			MediaDictionary = new MediaDictionary(this);
		}

		/// <summary>
		/// Creates a copy of the model slide selected.
		/// </summary>
		/// <returns></returns>
		public Slide CreateSlideCopy(Slide parentSlide, int index)
		{
			ObservableCollection<Slide> slideCollection;

			if (parentSlide == null)
			{
				slideCollection = Slides;
			}
			else
			{
				slideCollection = parentSlide.ChildrenSlides;
			}

			// An out-of-range index or a null entry returns null instead of throwing.
			if (index >= 0 && index < slideCollection.Count)
			{
				if (slideCollection[index] != null)
				{
					return slideCollection[index].CreateCopy(MEFAndSerializationHelper.GuidedHelpGenerator,
				                                         MEFAndSerializationHelper.GuidedHelpParser);
				}
			}

			return null;
		}

		/// <summary>
		/// Sign a slide
		/// </summary>
		/// <param name="slideIndex"></param>
		public void SignSlideTransaction(int slideIndex)
		{
			// Only root slides can be signed by index; the index is not range-checked.
			Slide slide = Slides[slideIndex];
			SlideProperties slideProperties =
				slide.SlideProperties.CreateCopy(MEFAndSerializationHelper.GuidedHelpGenerator,
				                                 MEFAndSerializationHelper.GuidedHelpParser);
			// These bytes leave out the signature, so storing the signature afterwards does not
			// change the data it covers.
			byte[] data = GetDataFromSlide(slide);

			String signature = SigningHelper.CreateSignature(data);

			slideProperties.Signature = signature;
			slideProperties.IsSigned = true;

			// Goes through the transaction path so signing can be undone like any other property
			// edit.
			ReplaceSlidePropertiesDataTransaction(slide,
			                                      slideProperties);
		}

		/// <summary>
		/// Remove signature on a slide
		/// </summary>
		/// <param name="slideIndex"></param>
		public void RemoveSlideSignatureTransaction(int slideIndex)
		{
			Slide slide = Slides[slideIndex];

			SlideProperties slideProperties =
				slide.SlideProperties.CreateCopy(MEFAndSerializationHelper.GuidedHelpGenerator,
				                                 MEFAndSerializationHelper.GuidedHelpParser);


			// Empty rather than null: CheckSlideSignature reports an empty signature as unsigned,
			// while the generator still writes the Signature attribute, with an empty value.
			slideProperties.Signature = string.Empty;
			slideProperties.IsSigned = false;

			ReplaceSlidePropertiesDataTransaction(slide,
			                                      slideProperties);
		}

		/// <summary>
		/// Gets the data from slide.
		/// </summary>
		/// <param name="slide">The slide.</param>
		/// <returns></returns>
		private byte[] GetDataFromSlide(Slide slide)
		{
			// The signed data is the slide bytes without the signature, followed by each embedded
			// media file in template-part order. Null names, names missing from the
			// MediaDictionary, and disk-path media are skipped. A file named twice is appended
			// twice. For example, with 10 slide bytes and media of 4 and 6 bytes, the result is 20
			// bytes, with the pieces at offsets 0, 10 and 14.
			List<byte[]> dataList = new List<byte[]>();
			dataList.Add(slide.GenerateSlideBytesWithoutSignature(MEFAndSerializationHelper.GuidedHelpGenerator));
			foreach (AbstractSimpleData simpleData in slide.TemplateData.TemplateParts)
			{
				var mediaDictionaryData = simpleData as IUsesMediaDictionary;
				if (mediaDictionaryData != null)
				{
					foreach (string filename in mediaDictionaryData.GetFileNameList().Where(a => a != null))
					{
						if (MediaDictionary.ContainsKey(filename))
						{
							if (!MediaDictionary.FileKeyDictionary[filename].IsDiskPath)
							{
								var mediaData = MediaDictionary.GetFileData(filename);
								if (mediaData != null)
								{

									dataList.Add(mediaData);
								}
							}
						}
					}
				}
			}

			int numberOfBytes = 0;
			foreach (byte[] data in dataList)
			{
				numberOfBytes += data.Length;
			}

			byte[] returnByteArray = new byte[numberOfBytes];
			int offset = 0;
			foreach (byte[] data in dataList)
			{
				Buffer.BlockCopy(data, 0, returnByteArray, offset, data.Length);
				offset += data.Length;
			}
			return returnByteArray;
		}

		/// <summary>
		/// Checks the slide signature.
		/// </summary>
		/// <param name="slide">The slide.</param>
		/// <returns></returns>
		public bool CheckSlideSignature(Slide slide)
		{
			// Null or empty means unsigned, so the result is false without reading any slide data.
			if (!string.IsNullOrEmpty(slide.SlideProperties.Signature))
			{
				string signature = slide.SlideProperties.Signature;

				byte[] data = GetDataFromSlide(slide);

				return SigningHelper.CheckSignature(signature, data);
			}

			return false;
		}

		#region Event Handling
		/// <summary>
		/// Propagate events when collection changes.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Slides_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Only Add and Remove are supported. Replace, Move and Reset throw, so indexer
			// assignment, Move and Clear must not be used on Slides; moves are made as a remove
			// followed by an insert.
			if (e.Action == NotifyCollectionChangedAction.Add)
			{
				foreach (Slide slide in e.NewItems)
				{
					slide.AddModelChangedHandlers();
					slide.SlideModelChanged += Slide_SlideModelChanged;
				}
			}
			else if (e.Action == NotifyCollectionChangedAction.Remove)
			{
				foreach (Slide slide in e.OldItems)
				{
					slide.RemoveModelChangedHandlers();
					slide.SlideModelChanged -= Slide_SlideModelChanged;
				}
			}
			else
			{
				throw new NotImplementedException("NotifyCollectionChangedAction: " + e.Action + " hit but not implemented");
			}
		}

		/// <summary>
		/// Handles the SlideModelChanged event of the Slide control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="SlideModelChangedEventArgs"/> instance containing the event data.</param>
		private void Slide_SlideModelChanged(object sender, SlideModelChangedEventArgs e)
		{
			RaiseSlideModelChanged(e);
		}

		/// <summary>
		/// Occurs when [slid model changed].
		/// </summary>
		public event EventHandler<SlideModelChangedEventArgs> SlideModelChanged;

		/// <summary>
		/// Raises the <see cref="E:SlideModelChanged"/> event.
		/// </summary>
		/// <param name="e">The <see cref="SlideModelChangedEventArgs"/> instance containing the event data.</param>
		protected void RaiseSlideModelChanged(SlideModelChangedEventArgs e)
		{
			EventHandler<SlideModelChangedEventArgs> handler = SlideModelChanged;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		#endregion

		/// <summary>
		/// Replaces the simple data transaction.
		/// </summary>
		/// <param name="modelSlide">The model slide.</param>
		/// <param name="updatedViewSimpleData">The updated view simple data.</param>
		/// <param name="slideIndex">Index of the slide.</param>
		/// <param name="templatePartIndex">Index of the template part.</param>
		public void ReplaceSimpleDataTransaction(Slide modelSlide, AbstractSimpleData updatedViewSimpleData,
				int slideIndex, int templatePartIndex)
		{
			if (templatePartIndex < 0 && slideIndex < 0)
			{
				return;
			}

			ObservableCollection<AbstractSimpleData> simpleDataList = modelSlide.TemplateData.TemplateParts;

			AbstractSimpleData old = simpleDataList[templatePartIndex];
			XmlSerializer serializer = MEFAndSerializationHelper.XmlSimpleDataSerializerWithMEFTypes;
			// The model keeps its own serialized copy, so the view's instance is never shared with
			// the model.
			AbstractSimpleData updatedModelSimpleData = updatedViewSimpleData.CreateCopy(serializer);

			// The swap happens while ModelEventFireDisabled is set; the change is recorded by the
			// enlist call below, which keeps the old and new parts for undo.
			modelSlide.ModelEventFireDisabled = true;
			simpleDataList[templatePartIndex] = updatedModelSimpleData;
			modelSlide.ModelEventFireDisabled = false;

			TransactionRecruiter.EnlistListItem(
				this, simpleDataList, ListChangeTypes.Replace, old, updatedModelSimpleData, templatePartIndex);
		}

		/// <summary>
		/// Replaces the slide properties data transaction.
		/// </summary>
		/// <param name="modelSlide">The model slide.</param>
		/// <param name="updatedViewSlideProperties">The updated view slide properties.</param>
		public void ReplaceSlidePropertiesDataTransaction(Slide modelSlide, SlideProperties updatedViewSlideProperties)
		{
			// Copied so that the model and the view do not share one SlideProperties instance.
			SlideProperties updatedModelSlideProperties =
				updatedViewSlideProperties.CreateCopy(MEFAndSerializationHelper.GuidedHelpGenerator,
							  MEFAndSerializationHelper.GuidedHelpParser);
			SlideProperties oldSlideProperties = modelSlide.SlideProperties;

			
			modelSlide.ModelEventFireDisabled = true;
			modelSlide.SlideProperties = updatedModelSlideProperties;
			modelSlide.ModelEventFireDisabled = false;

			// The setter lambda lets undo and redo apply the old or new properties to this slide.
			TransactionRecruiter.EnlistPropertyItem(modelSlide,
			                                        "SlideProperties",
			                                        oldSlideProperties, updatedModelSlideProperties,
			                                        (newProperty, _) => modelSlide.SlideProperties = newProperty);
		}

		#region Slide Operations
		/// <summary>
		/// Adds the slide.
		/// </summary>
		/// <param name="newSlide">The new slide.</param>
		public void AddSlide(Slide parentSlide, Slide newSlide)
		{
			if (parentSlide == null)
			{
				// Appends at the current end of the chosen collection.
				InsertSlideTransaction(null, newSlide, Slides.Count);
			}
			else
			{
				InsertSlideTransaction(parentSlide, newSlide, parentSlide.ChildrenSlides.Count);
			}
		}

		/// <summary>
		/// Inserts the slide.
		/// </summary>
		/// <param name="newSlide">The new slide.</param>
		/// <param name="index">The index.</param>
		public void InsertSlide(Slide parentSlide, Slide newSlide, int index)
		{
			InsertSlideTransaction(parentSlide, newSlide, index);
		}

		/// <summary>
		/// Inserts the slide transaction.
		/// </summary>
		/// <param name="newSlide">The new slide.</param>
		/// <param name="index">The index.</param>
		private void InsertSlideTransaction(Slide parentSlide, Slide newSlide, int index)
		{
			ObservableCollection<Slide> slideCollection;

			if (parentSlide == null)
			{
				slideCollection = Slides;
			}
			else
			{
				slideCollection = parentSlide.ChildrenSlides;
			}

			slideCollection.Insert(index, newSlide);

			// Enlisted after the insert, with the index it was inserted at, so undo removes and redo
			// inserts at the same position.
			TransactionRecruiter.EnlistListItem(this, slideCollection,
			                                    ListChangeTypes.Insert, null, newSlide, index);
		}

		/// <summary>
		/// Moves the root slide.
		/// </summary>
		/// <param name="oldIndex">Index of the old.</param>
		/// <param name="newIndex">Index of the new.</param>
		public void MoveRootSlide(int oldIndex, int newIndex)
		{
			MoveSlide(null, oldIndex, newIndex);
		}

		/// <summary>
		/// Moves the slide.
		/// </summary>
		/// <param name="oldIndex">Index of the old.</param>
		/// <param name="newIndex">Index of the new.</param>
		public void MoveSlide(Slide parentSlide, int oldIndex, int newIndex)
		{
			ObservableCollection<Slide> slideCollection;

			if (parentSlide == null)
			{
				slideCollection = Slides;
			}
			else
			{
				slideCollection = parentSlide.ChildrenSlides;
			}

			// Both indices are checked against the count before removal, and any out-of-range move
			// is ignored, so moving the first slide up or the last slide down does nothing.
			// newIndex is a position after removal: with 3 slides, moving 0 to 2 removes the slide
			// and then inserts it at index 2, the end.
			if (oldIndex >= 0 && oldIndex < slideCollection.Count &&
				newIndex >= 0 && newIndex < slideCollection.Count)
			{
				Slide slide = slideCollection[oldIndex];
				// Recorded as two transactions, a Remove and then an Add.
				DeleteSlide(parentSlide, oldIndex);
				InsertSlide(parentSlide, slide, newIndex);
			}
		}

		/// <summary>
		/// Moving teacher slide from one student slide to a new student slide.
		/// </summary>
		/// <param name="oldParentSlide"></param>
		/// <param name="newStudentSlide"></param>
		/// <param name="oldIndex"></param>
		/// <param name="trueBeginningFalseEnd">true if beginning, false if end</param>
		public void MoveTeacherSlideToNewStudentSlide(Slide oldParentSlide, Slide newStudentSlide, int oldIndex, bool trueBeginningFalseEnd)
		{
			ObservableCollection<Slide> oldSlideCollection = oldParentSlide.ChildrenSlides;

			if (trueBeginningFalseEnd)
			{
				// Neither the indices nor oldParentSlide are checked here.
				Slide slide = oldSlideCollection[oldIndex];
				DeleteSlide(oldParentSlide, oldIndex);
				InsertSlide(newStudentSlide, slide, 0);
			}
			else
			{
				Slide slide = oldSlideCollection[oldIndex];
				DeleteSlide(oldParentSlide, oldIndex);
				AddSlide(newStudentSlide, slide);
			}

			//if the old student slide has no teacher slides left, create one
			if (oldParentSlide.ChildrenSlides.Count == 0)
			{
				Slide slide = new Slide();
				slide.SlideProperties.GuidedHelpSize = GuidedHelpSize.Large; // assume large
				TemplateData templateData = MEFAndSerializationHelper.GetMEFObject<TemplateData>("Full");
				// Parts are initialized before the template is attached, so the slide is complete
				// when AddSlide enlists it.
				templateData.InitializeParts();
				slide.TemplateData = templateData;
				AddSlide(oldParentSlide, slide);
			}
		}

		/// <summary>
		/// Moves the slide down.
		/// </summary>
		/// <param name="index">The index.</param>
		public void MoveSlideDown(Slide parentSlide, int index)
		{
			MoveSlide(parentSlide, index, index + 1);
		}

		/// <summary>
		/// Moves the slide up.
		/// </summary>
		/// <param name="index">The index.</param>
		public void MoveSlideUp(Slide parentSlide, int index)
		{
			MoveSlide(parentSlide, index, index - 1);
		}

		/// <summary>
		/// Deletes the slide.
		/// </summary>
		/// <param name="index">The index.</param>
		public void DeleteSlide(Slide parentSlide, int index)
		{
			ObservableCollection<Slide> slideCollection;

			if (parentSlide == null)
			{
				slideCollection = Slides;
			}
			else
			{
				slideCollection = parentSlide.ChildrenSlides;
			}

			// Throws if the index is out of range.
			DeleteSlideTransaction(parentSlide, slideCollection[index]);
		}

		/// <summary>
		/// Deletes the slide.
		/// </summary>
		/// <param name="slideData">The model slide.</param>
		public void DeleteSlide(Slide parentSlide, Slide slideData)
		{
			DeleteSlideTransaction(parentSlide, slideData);
		}

		/// <summary>
		/// Deletes the slide transaction.
		/// </summary>
		/// <param name="modelSlide">The model slide.</param>
		private void DeleteSlideTransaction(Slide parentSlide, Slide modelSlide)
		{
			int index = -1;
			ObservableCollection<Slide> slideCollection;

			if (parentSlide == null)
			{
				slideCollection = Slides;
			}
			else
			{
				slideCollection = parentSlide.ChildrenSlides;
			}
			
			index = slideCollection.IndexOf(modelSlide);
			// A slide that is not in the collection is ignored, and no undo entry is recorded.
			if (index >= 0)
			{
				slideCollection.RemoveAt(index);

				TransactionRecruiter.EnlistListItem(this, slideCollection,
			                                    ListChangeTypes.Remove, modelSlide, null, index);
			}
		}
		#endregion

		/// <summary>
		/// Occurs when a property value changes.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raises the <see cref="E:PropertyChanged"/> event.
		/// </summary>
		/// <param name="propertyName">Name of the property.</param>
		public void RaisePropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
