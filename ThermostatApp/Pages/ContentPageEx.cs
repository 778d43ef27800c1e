/*
 * Lays a full-page LoadingControl over a page's content, with both held in an AbsoluteLayout at
 * proportional bounds that fill the page. The work is posted to the main thread from Task.Run, so
 * the returned task completes once the work is queued, not once the overlay is shown. A BasePage
 * must already have an AbsoluteLayout as Content, while other pages get theirs wrapped in a new
 * one when needed. A LoadingControl already among the layout's children blocks a second one, so
 * repeated calls leave one overlay.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using ThermostatApp.Controls;

namespace ThermostatApp.Pages
{
    public static class ContentPageEx
    {
        public static Task InitLoadingControl(this ContentPage page, Object viewModel = null)
        {

            return Task.Run(() =>
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    AbsoluteLayout absLayout = null;
                    var loading = new LoadingControl();
                    if (viewModel != null){loading.BindingContext = viewModel;}
                    if (page is BasePage){ 
                        absLayout = page.Content as AbsoluteLayout;
                        if(!absLayout.Children.Any(s => s is LoadingControl)) 
                        {
                            // With AbsoluteLayoutFlags.All, Rectangle(0, 0, 1, 1) means origin at
                            // the top left and 100% of the layout's width and height.
                            absLayout.Children.Add(
                                                    loading,
                                                    new Rectangle(0, 0, 1, 1),
                                                    AbsoluteLayoutFlags.All);
                        }
                    }
                    else 
                    {
                        if (!(page.Content is AbsoluteLayout))
                        {
                            absLayout = new AbsoluteLayout
                            {
                                VerticalOptions = LayoutOptions.FillAndExpand,
                                HorizontalOptions = LayoutOptions.FillAndExpand
                            };

                            // Later children draw on top, so the old content goes in first and the
                            // overlay second.
                            absLayout.Children.Add(
                                page.Content,
                                new Rectangle(0, 0, 1, 1),
                                AbsoluteLayoutFlags.All);

                            absLayout.Children.Add(
                                loading,
                                new Rectangle(0, 0, 1, 1),
                                AbsoluteLayoutFlags.All);

                            page.Content = absLayout;

                            return;
                        }

                        absLayout = page.Content as AbsoluteLayout;

                        if (!absLayout.Children.Any(s => s is LoadingControl))
                        {
                            absLayout.Children.Add(
                                            loading,
                                            new Rectangle(0, 0, 1, 1),
                                            AbsoluteLayoutFlags.All);
                        }

                    }



                });
            });

        }         
                  

    }
}
