// Version lines number;date;time;user;comment, which VSSItem.Versions lists newest first.
1;2026-11-02;09:15;tester;first version
2;2026-11-20;14:40;anna;rounding
3;2026-12-02;11:00;tester;null check
