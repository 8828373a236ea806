<?xml version="1.0"?>
<!-- Stand-in for the ad server's list, read by the WWW stand-in; the images beside it are blank placeholders. -->
<feature_ads_response>
  <item>
    <app>Puzzle Garden</app>
    <app_id>100001</app_id>
    <image_url>puzzle.png</image_url>
    <click_url>https://apps.example/puzzle-garden</click_url>
    <chance>3</chance>
  </item>
  <item>
    <app>Rocket Run</app>
    <app_id>100002</app_id>
    <image_url>rocket.png</image_url>
    <click_url>https://apps.example/rocket-run</click_url>
    <chance>1</chance>
  </item>
  <item>
    <app>Word Farm</app>
    <app_id>100003</app_id>
    <image_url>words.png</image_url>
    <click_url>https://apps.example/word-farm</click_url>
    <chance>6</chance>
  </item>
</feature_ads_response>
