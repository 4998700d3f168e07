/*
 * Builds a right-to-left course details page in code: a scroll view holding title, code, image and
 * description labels, then a grid of instructor details and five action buttons. The buttons'
 * click handlers live elsewhere in the class. Fonts, styles and colours come from a merged
 * resource dictionary or dynamic resource binding.
 */
using System;
using Syncfusion.XForms.Buttons;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Quanelio.Views
{
    using Style = Xamarin.Forms.Style;

    public partial class CourseDetails : BasePage
    {
        private Label lbltitle;
        private Label lblcode;
        private Image imgcourse;
        private Label lbldescription;
        private Label lblnoofvedios;
        private Label lblinstructor;
        private Label lblinstructormob;
        private Label lblinstructoremail;
        private SfButton btngroup;
        private SfButton btnshare;
        private SfButton btncontent;
        private SfButton btndocs;
        private SfButton btnpractice;

        public CourseDetails()
        {
            InitializeComponent();


          
            


        }

        /// <summary>
        /// The style dictionary is merged before any FindResource call, so keys such as "droid" and
        /// "PriceLabelStyle" resolve from it.
        /// </summary>
        private void InitializeComponent()
        {
            Resources = new ResourceDictionary();
            Resources.MergedDictionaries.Add(new Quanelio.Style.CourseCatalogeStyle());

            FlowDirection = FlowDirection.RightToLeft;
            Title = "تفاصيل المادة";
            UpdateBackgroundImage();
            SizeChanged += (sender, e) => UpdateBackgroundImage();

            var scrollView = new ScrollView();
            var outerStack = new StackLayout { Spacing = 0 };
            var contentStack = new StackLayout { Spacing = 0 };

            switch (Device.Idiom)
            {
                case TargetIdiom.Phone:
                    contentStack.Margin = new Thickness(16, 0);
                    break;
                case TargetIdiom.Tablet:
                case TargetIdiom.Desktop:
                    contentStack.Margin = new Thickness(48, 0);
                    break;
            }

            lbltitle = new Label
            {
                Margin = new Thickness(0, 16, 0, 8),
                FontFamily = FindResource("droid") as string,
                FontSize = 20,
                LineHeight = 1.25
            };
            lbltitle.SetDynamicResource(Label.TextColorProperty, "Gray-900");
            contentStack.Children.Add(lbltitle);

            lblcode = new Label
            {
                Margin = new Thickness(0, 0, 0, 16),
                FontSize = 12,
                LineHeight = Device.RuntimePlatform == Device.Android ? 1.5 : -1,
                FontFamily = FindResource("droid") as string
            };
            lblcode.SetDynamicResource(Label.TextColorProperty, "Gray-900");
            contentStack.Children.Add(lblcode);

            imgcourse = new Image
            {
                Aspect = Aspect.AspectFit,
                HeightRequest = 210
            };
            contentStack.Children.Add(imgcourse);

            lbldescription = new Label
            {
                Margin = new Thickness(0, 16),
                FontFamily = FindResource("droid") as string,
                FontSize = 14,
                LineHeight = 1.5,
                Style = FindResource("PriceLabelStyle") as Style,
                HorizontalTextAlignment = TextAlignment.End
            };
            lbldescription.SetDynamicResource(Label.TextColorProperty, "Gray-700");
            contentStack.Children.Add(lbldescription);

            var sideBox = new BoxView
            {
                Style = FindResource("BoxViewStyle") as Style,
                VerticalOptions = LayoutOptions.Fill,
                WidthRequest = Device.Idiom == TargetIdiom.Desktop ? 16 : 0
            };
            Grid.SetRow(sideBox, 0);
            Grid.SetRowSpan(sideBox, 4);
            Grid.SetColumn(sideBox, 1);
            sideBox.SetDynamicResource(BoxView.ColorProperty, "Gray-100");
            contentStack.Children.Add(sideBox);

            var gridHost = new StackLayout();
            var detailsGrid = new Grid
            {
                RowSpacing = 6,
                VerticalOptions = LayoutOptions.Start
            };
            detailsGrid.SetDynamicResource(VisualElement.BackgroundColorProperty, "Gray-White");
            for (int i = 0; i < 12; i++)
            {
                detailsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            }
            detailsGrid.ColumnDefinitions.Add(new ColumnDefinition());
            detailsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var topSeparator = new BoxView
            {
                HeightRequest = 1,
                Style = FindResource("BoxViewStyle") as Style
            };
            Grid.SetRow(topSeparator, 0);
            Grid.SetColumnSpan(topSeparator, 2);
            detailsGrid.Children.Add(topSeparator);

            var lecturesCaption = new Label
            {
                Margin = new Thickness(16, 4, 16, 0),
                FontFamily = FindResource("droid") as string,
                Style = FindResource("PriceLabelStyle") as Style,
                Text = "عدد المحاضرات"
            };
            Grid.SetRow(lecturesCaption, 1);
            detailsGrid.Children.Add(lecturesCaption);

            lblnoofvedios = new Label
            {
                Margin = new Thickness(16, 4, 16, 0),
                FontFamily = FindResource("droid") as string,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                HorizontalTextAlignment = TextAlignment.End,
                Style = FindResource("PriceLabelStyle") as Style
            };
            Grid.SetRow(lblnoofvedios, 1);
            Grid.SetColumn(lblnoofvedios, 1);
            detailsGrid.Children.Add(lblnoofvedios);

            var instructorCaption = new Label
            {
                FontSize = 12,
                Style = FindResource("PriceLabelStyle") as Style,
                Text = "المحاضر"
            };
            instructorCaption.SetDynamicResource(Label.FontFamilyProperty, "droid");
            Grid.SetRow(instructorCaption, 2);
            detailsGrid.Children.Add(instructorCaption);

            lblinstructor = new Label
            {
                FontSize = 12,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                HorizontalTextAlignment = TextAlignment.End,
                Style = FindResource("PriceLabelStyle") as Style
            };
            lblinstructor.SetDynamicResource(Label.FontFamilyProperty, "Montserrat-Medium");
            Grid.SetRow(lblinstructor, 2);
            Grid.SetColumn(lblinstructor, 1);
            detailsGrid.Children.Add(lblinstructor);

            var mobileCaption = new Label
            {
                FontSize = 12,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Style = FindResource("PriceLabelStyle") as Style,
                Text = "جوال المحاضر"
            };
            mobileCaption.SetDynamicResource(Label.FontFamilyProperty, "droid");
            Grid.SetRow(mobileCaption, 3);
            detailsGrid.Children.Add(mobileCaption);

            lblinstructormob = new Label
            {
                FontSize = 12,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                HorizontalTextAlignment = TextAlignment.End,
                Style = FindResource("PriceLabelStyle") as Style
            };
            lblinstructormob.SetDynamicResource(Label.FontFamilyProperty, "droid");
            Grid.SetRow(lblinstructormob, 3);
            Grid.SetColumn(lblinstructormob, 1);
            detailsGrid.Children.Add(lblinstructormob);

            var emailCaption = new Label
            {
                Margin = new Thickness(16, 0, 16, 4),
                FontFamily = FindResource("droid") as string,
                Style = FindResource("PriceLabelStyle") as Style,
                Text = "البريد الإلكتروني"
            };
            Grid.SetRow(emailCaption, 4);
            detailsGrid.Children.Add(emailCaption);

            lblinstructoremail = new Label
            {
                Margin = new Thickness(16, 0, 16, 4),
                FontSize = 12,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                HorizontalTextAlignment = TextAlignment.End,
                Style = FindResource("PriceLabelStyle") as Style
            };
            lblinstructoremail.SetDynamicResource(Label.FontFamilyProperty, "droid");
            lblinstructoremail.SetDynamicResource(Label.TextColorProperty, "Green");
            Grid.SetRow(lblinstructoremail, 4);
            Grid.SetColumn(lblinstructoremail, 1);
            detailsGrid.Children.Add(lblinstructoremail);

            var bottomSeparator = new BoxView
            {
                HeightRequest = 1,
                Style = FindResource("BoxViewStyle") as Style
            };
            Grid.SetRow(bottomSeparator, 5);
            Grid.SetColumnSpan(bottomSeparator, 2);
            detailsGrid.Children.Add(bottomSeparator);

            btngroup = CreateActionButton("جروب المادة", 6);
            btngroup.Clicked += btngroup_Clicked;
            detailsGrid.Children.Add(btngroup);

            btnshare = CreateActionButton("شارك", 7);
            btnshare.Clicked += Btnshare_Clicked;
            detailsGrid.Children.Add(btnshare);

            btncontent = CreateActionButton("فيديوهات المادة", 8);
            btncontent.Clicked += btncontent_Clicked;
            detailsGrid.Children.Add(btncontent);

            btndocs = CreateActionButton("ملفات المادة", 9);
            btndocs.Clicked += btndocs_Clicked;
            detailsGrid.Children.Add(btndocs);

            btnpractice = CreateActionButton("تدريبات المادة", 10);
            btnpractice.Clicked += btnpractice_Clicked;
            detailsGrid.Children.Add(btnpractice);

            gridHost.Children.Add(detailsGrid);
            contentStack.Children.Add(gridHost);
            outerStack.Children.Add(contentStack);
            scrollView.Content = outerStack;
            Content = scrollView;
        }

        /// <summary>
        /// Spans both grid columns; the caller adds the button and wires Clicked.
        /// </summary>
        private SfButton CreateActionButton(string text, int row)
        {
            var button = new SfButton
            {
                Text = text,
                FontSize = 14,
                HeightRequest = 40,
                FontFamily = FindResource("droid") as string,
                CornerRadius = new Thickness(5)
            };
            button.SetDynamicResource(SfButton.BackgroundColorProperty, "IconBgColor");
            Grid.SetRow(button, row);
            Grid.SetColumnSpan(button, 2);
            return button;
        }

        private void UpdateBackgroundImage()
        {
            // Before the first layout both sizes are -1, so bg.png is used until SizeChanged
            // re-runs this.
            bool isLandscape = Width > Height;
            BackgroundImageSource = Device.RuntimePlatform == Device.iOS && isLandscape
                ? "LoginBackground-Landscape.png"
                : "bg.png";
        }

        /// <summary>
        /// Checks page resources first, then application resources; a missing key yields null.
        /// </summary>
        private object FindResource(string key)
        {
            object value;
            if (Resources != null && Resources.TryGetValue(key, out value))
                return value;
            if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            return null;
        }

    }
}
