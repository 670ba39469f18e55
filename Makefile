SOURCES = $(shell find src stubs -name '*.cs')

bin/BestFive.dll: $(SOURCES)
	mkdir -p bin
	mcs -t:library -out:$@ -r:System.Web.dll -r:System.Data.dll $(SOURCES)

test: bin/BestFive.dll
	bash tests/run.sh

start: bin/BestFive.dll
	fastcgi-mono-server4 /applications=/:$(CURDIR) /socket=tcp:127.0.0.1:9000 & host=$$!; \
	trap 'kill $$host' EXIT; trap 'exit 1' INT TERM; \
	nginx -p $(CURDIR)/ -c nginx.conf -g 'daemon off;'

.PHONY: test start
